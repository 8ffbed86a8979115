using System;
using UnityEngine;

/// <summary>
/// Receives the reminders that AnclajeScheduler and notificationScheduler send to their own object
/// and hands them to the phone's local notification service.
/// </summary>
[System.Serializable]
public class notificationCreator : MonoBehaviour {

	/// <summary>
	/// datos.x is the seconds from now and datos.y the notification id. The type and the slot are
	/// read from the prefs written just before the message.
	/// </summary>
	public virtual void createNotificationFromScheduler (Vector2 datos)
	{
		string tipo = PlayerPrefs.GetString("tipoNotificacion");
		int posicion = PlayerPrefs.GetInt("posicionActual");
		LocalNotification.SendNotification((int)datos.y, (long)datos.x, "Recordatorio de " + tipo + ", horario " + posicion);
	}

	/// <summary>
	/// Cancels every id of the type, from its inicio_ number up to, not including, its fin_ number.
	/// </summary>
	public virtual void CancelNotification (string tipo)
	{
		int fin = PlayerPrefs.GetInt("fin_notification_number_" + tipo);
		for (int id = PlayerPrefs.GetInt("inicio_notification_number_" + tipo); id < fin; id++)
			LocalNotification.CancelNotification(id);
	}
}
