/// <summary>
/// Lets the user set up to six daily reminder times for one notification type and schedules a week
/// of notifications from them, or rebuilds them from saved preferences when isFromUI is false.
/// Update sends taps through detectarBoton. Tapping a form field opens the touch keyboard, tapping
/// a glass counts it, the enable button shows the chosen number of time rows via enableAnclaje, and
/// the confirm button runs creationNotificationsMain. That method cancels the type's earlier
/// notifications, walks seven days slot by slot and sends each future time with a running id to
/// createNotificationFromScheduler on this GameObject. It saves the id range, slot count and times
/// in PlayerPrefs.
/// </summary>
[System.Serializable]
public class AnclajeScheduler : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Keyboard opened for the last tapped form field; while it is non-null, nombreMethod copies
    /// its text into textoMesh every frame.
    /// </summary>
    UnityEngine.TouchScreenKeyboard keyboard;
    /// <summary>
    /// Found by reflection as the public field named after the tapped object plus "Mesh", so it is
    /// only set for names that match such a field.
    /// </summary>
    UnityEngine.TextMesh textoMesh;
    public UnityEngine.TextMesh cantidadMesh;
    public UnityEngine.GameObject informacionAnclaje;
    bool unaVez = true;
    string text;
    UnityEngine.RaycastHit hit;
    UnityEngine.Ray ray;

    public UnityEngine.GameObject okButton;
    public UnityEngine.GameObject okCantidad;
    public UnityEngine.GameObject ums;
    public UnityEngine.GameObject cartel;
    public UnityEngine.GameObject formulario;
    int cantDias;
    /// <summary>
    /// Number of time slots in use, capped at 6 by enableAnclaje; it is the inner loop bound when
    /// scheduling.
    /// </summary>
    int cantidad = 2;
    /// <summary>
    /// Days ahead to schedule; each day adds 86400 seconds to the offset.
    /// </summary>
    int dias_totales = 7;
    bool enableForm = true;
    public string tipoNotificacion;
    int vasos;
    int[] horas_test = new int [] { 1, 2, 3 };
    public UnityEngine.GameObject boton;

    /// <summary>
    /// Set when UI scheduling finishes; Update then loads the notificaciones scene once more than 2
    /// seconds have passed since timeReturn.
    /// </summary>
    private bool mustReturn = false;
    private float timeReturn = 0;
    /// <summary>
    /// Glasses counted per reminder slot, indexed by the first character of a glass object's name
    /// (a glass named "3a" belongs to slot 3), so that character must be a digit from 0 to 6.
    /// </summary>
    private int[] cantVasos = new int[7];
	/// <summary>
	/// Names of glasses already counted, so tapping the same glass again neither refills nor
	/// recounts it.
	/// </summary>
	private System.Collections.ArrayList arrayVasos; 
	
	/// <summary>
	/// False makes creationNotificationsMain read slot count and times from PlayerPrefs and makes
	/// Update skip all input handling.
	/// </summary>
	public bool isFromUI = true;
	
	//ANCLAJES
	public UnityEngine.GameObject anclaje1;
	/// <summary>
	/// Row N is anclajeN with horaNMesh and minutosNMesh; enableAnclaje and
	/// creationNotificationsMain build these public field names from the slot number by reflection,
	/// so renaming any of them breaks the lookups.
	/// </summary>
	public UnityEngine.UI.Text hora1Mesh;
	public UnityEngine.UI.Text minutos1Mesh;
	
	public UnityEngine.GameObject anclaje2;
	public UnityEngine.UI.Text hora2Mesh;
	public UnityEngine.UI.Text minutos2Mesh;
	
	public UnityEngine.GameObject anclaje3;
	public UnityEngine.UI.Text hora3Mesh;
	public UnityEngine.UI.Text minutos3Mesh;
	
	public UnityEngine.GameObject anclaje4;
	public UnityEngine.UI.Text hora4Mesh;
	public UnityEngine.UI.Text minutos4Mesh;
	
	public UnityEngine.GameObject anclaje5;
	public UnityEngine.UI.Text hora5Mesh;
	public UnityEngine.UI.Text minutos5Mesh;
	
	public UnityEngine.GameObject anclaje6;
	public UnityEngine.UI.Text hora6Mesh;
	public UnityEngine.UI.Text minutos6Mesh;
	
	//ANCLAJES

    public bool debo = true;

    /// <summary>
    /// arrayVasos is created before the first yield, so it already exists when Update first runs;
    /// the two-second wait only delays the log.
    /// </summary>
    public virtual System.Collections.IEnumerator Start()
    {
        cantidad = 2;
		arrayVasos = new System.Collections.ArrayList();
		yield return new UnityEngine.WaitForSeconds(2);
		UnityEngine.Debug.Log("Starst "+tipoNotificacion+" scheduler");
    }

    public virtual void Update()
    {
		if(isFromUI){
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape)){
				UnityEngine.PlayerPrefs.SetInt ("backfromApp", 1);
				UnityEngine.Application.LoadLevel("notificaciones");
			}
			detectarBoton();
			if(enableForm)
				nombreMethod();
			
			// With mustReturn set, this gives the confirmation sign two seconds on screen before
			// the scene changes.
			if(mustReturn && UnityEngine.Time.time - timeReturn > 2){
				UnityEngine.Application.LoadLevel("notificaciones");
			}
		}
    }

    public virtual void enableAnclaje()
    {

        okButton.active = true;
        cantidad = UnityScript.Lang.UnityBuiltins.parseInt(cantidadMesh.text);

        // Counts above 6 are cut to 6 because only six rows exist; a count below 1 shows no rows.
        if (cantidad > 6)
            cantidad = 6;

        int i = 0;
        UnityEngine.GameObject anclaje = null;


        // Hiding all six first means lowering the count also hides rows left visible by an earlier
        // call.
        for (i = 1; i <= 6; i++)
        {
            anclaje = (UnityEngine.GameObject)this.GetType().GetField("anclaje" + i).GetValue(this);
            anclaje.active = false;
        }
        //show
        for (i = 1; i <= cantidad; i++)
        {
            anclaje = (UnityEngine.GameObject)this.GetType().GetField("anclaje" + i).GetValue(this);
            anclaje.active = true;
        }
    }

    public virtual void nombreMethod()
    {
        // The confirm button is hidden while the count reads "--" or is empty; only enableAnclaje
        // turns it back on.
        if (cantidadMesh.text != "--" && cantidadMesh.text != string.Empty)
        {
        }
        else
            okButton.active = false;

        if (keyboard != null)
        {
            text = keyboard.text;
            textoMesh.text = text;
        }

    }

    //detectando toque en algun gameobject en especial
    public virtual void detectarBoton()
    {
        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            // Only colliders within 100 units of the main camera along the tap ray are hit.
            ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
            if (UnityEngine.Physics.Raycast(ray, out hit, 100))
            {
                string name = hit.transform.gameObject.name;
                if (hit.transform.gameObject != null)
                {
                	UnityEngine.Debug.Log("hit.transform.gameObject "+name);
                	// Tag checks come before the name checks, so a form-tagged object named
                	// "cantidad" opens the keyboard and maps to cantidadMesh instead of reaching
                	// the cantidad branch.
                	if (hit.transform.tag == "form")
	                {
	                    // The keyboard opens with the previous text, which is then cleared so the
	                    // field starts empty.
	                    keyboard = UnityEngine.TouchScreenKeyboard.Open(text, UnityEngine.TouchScreenKeyboardType.ASCIICapable);
	                    textoMesh = (UnityEngine.TextMesh)this.GetType().GetField(name + "Mesh").GetValue(this);
	                    keyboard.text = string.Empty;
	                }
	                else if (hit.transform.tag == "vaso")
	                {
	                	if(!arrayVasos.Contains(name) )
	                	{
	                   		hit.transform.gameObject.SendMessage("llenar");
							arrayVasos.Add(name);
							// The count for slot N is later saved as "vasos" plus N when the agua
							// type is scheduled.
							var dia = name.Substring(0,1);
							var parseado=UnityScript.Lang.UnityBuiltins.parseInt(dia);
							cantVasos[parseado] = cantVasos[parseado] + 1;
						}
	                    
	                }else if( name.Contains("cantidad")){
						unaVez = true;
					} else if( name.Contains("okAceptMsj")){
						UnityEngine.Application.LoadLevel("notificaciones");
					} else if (name == "okEnableAnclaje"){
						enableAnclaje();
					} else if (name == "okButtonForm"){
						creationNotificationsMain(tipoNotificacion);
					}
                }
            }
        }
    }
    //detectando toque en algun gameobject en especial

    public virtual void creationNotificationsMain(string tipoNotificacion)
    {
        //Primero cancelo todas las notificaciones de este tipo que existian 
        //cancelo solo las de ese tipo
        if (UnityEngine.PlayerPrefs.HasKey("inicio_notification_number_" + obtenerTipoNotificacion(tipoNotificacion)))
            SendMessage("CancelNotification", obtenerTipoNotificacion(tipoNotificacion));


        //truncando fecha 
        System.DateTime dt = System.DateTime.Now;
        // Seconds since midnight now, with seconds dropped: 10:00:45 gives 36000.
        int orderedDate = convertToSeconds(dt.Hour, dt.Minute);

        //identificadores de la notificacion
        int notification_id = UnityEngine.PlayerPrefs.GetInt("contador_notification_number");

        // This inicio key is what the HasKey check above looks for on the next call, which
        // triggers cancellation of this range.
        UnityEngine.PlayerPrefs.SetInt(	"inicio_notification_number_" + obtenerTipoNotificacion(tipoNotificacion), notification_id);
        // Reactivating (not from the UI) uses the number of slots saved when the type was set up.
        if (!isFromUI)
            cantidad = UnityEngine.PlayerPrefs.GetInt("cantidad_info_" + tipoNotificacion);
        UnityEngine.PlayerPrefs.SetInt ("cantidad_info_"+tipoNotificacion,cantidad);

        

        int calculate = 0;
    	string hora = null;
		string minutos = null;
        cantDias = 0;
        for (int i = 0; i < dias_totales; i++)
        {
        	UnityEngine.Debug.Log("dia "+i);
            for (int orden = 1; orden <= cantidad; orden++)
            {
            	if (isFromUI) {
					// Every day re-reads the same row fields, so each day uses the same times.
					UnityEngine.UI.Text horaText = (UnityEngine.UI.Text)this.GetType().GetField("hora" + orden + "Mesh").GetValue(this);
                    
					UnityEngine.UI.Text minutosText = (UnityEngine.UI.Text)this.GetType().GetField("minutos" + orden + "Mesh").GetValue(this);
					
					hora = horaText.text;
					minutos = minutosText.text;
					
					UnityEngine.Debug.Log("entrando> "+hora+":"+minutos);
					
				}else{
					string info =null;
					// The horario group has two fixed slots: slot 1 reads the wake-up time and
					// every other slot reads the bedtime.
					if(tipoNotificacion.Contains("horario") || tipoNotificacion.Contains("levantarse") || tipoNotificacion.Contains("acostarse") )
					{
						if(orden==1)
							info = UnityEngine.PlayerPrefs.GetString("info_levantarse");
						else
							info = UnityEngine.PlayerPrefs.GetString("info_acostarse");
					}
					else
						info = UnityEngine.PlayerPrefs.GetString("info_"+tipoNotificacion+orden);
					// Saved times have the form "hh : mm" (built below), so splitting on the colon
					// yields hour and minute text.
					var date = info.Split(new char[] { ':' });

					hora = date[0];
					minutos = date[1];
				}

                int orderedNotification = convertToSeconds(UnityScript.Lang.UnityBuiltins.parseInt(hora), UnityScript.Lang.UnityBuiltins.parseInt(minutos) );

                // Seconds from now until this slot on day i. With now at 10:00 (36000) and a slot
                // at 08:30 (30600), day 0 gives -5400 and is skipped, and day 1 gives 30600 +
                // 86400 - 36000 = 81000.
                calculate = orderedNotification + cantDias - orderedDate;

				// Only the parameter is changed, not the field it hides; both new values still
				// match these checks, and obtenerTipoNotificacion maps them back to horario for
				// the fin key.
				if(tipoNotificacion.Contains("horario") || tipoNotificacion.Contains("levantarse") || tipoNotificacion.Contains("acostarse") ){
					if(orden==1)
						tipoNotificacion = "levantarse";
					else
						tipoNotificacion = "acostarse";
				}
                
                
                if (calculate > 0)
                {
                    // Saved before the send so the slot number is available alongside the
                    // tipoNotificacion preference.
                    UnityEngine.PlayerPrefs.SetInt("posicionActual", orden);
                    createTypeOfNotification(calculate, notification_id, tipoNotificacion);
                    // Ids advance only for notifications actually sent, so the range holds no gaps
                    // for skipped past times.
                    notification_id++;
                }
                else
                    UnityEngine.Debug.Log("hora muy chica ");

                // Times repeat daily, so storing them on the first day is enough for a later
                // rebuild with isFromUI false.
                if (i == 0)
                {


                    string info = hora+" : "+minutos; 
                    if(!(tipoNotificacion.Equals("acostarse") || tipoNotificacion.Equals("levantarse"))) {
						UnityEngine.PlayerPrefs.SetString("info_"+tipoNotificacion+orden, info);

						if (tipoNotificacion.Equals("agua") && isFromUI)
						{
							UnityEngine.Debug.Log("cant vasos "+orden+" tiene:"+cantVasos[orden] );
							UnityEngine.PlayerPrefs.SetString("vasos"+orden, cantVasos[orden]+"");
						}
                    	
                    }
					else {
						if(orden==1)
							UnityEngine.PlayerPrefs.SetString("info_levantarse", info);
						else
							UnityEngine.PlayerPrefs.SetString("info_acostarse", info);
					}
                }
            }

            // 24 * 60 * 60 = 86400 seconds per day.
            cantDias = cantDias + 24 * 60 * 60; //86400 =1 dia  en segundos
        }

        //almaceno los valores de notification ids 
        UnityEngine.PlayerPrefs.SetInt("fin_notification_number_" + obtenerTipoNotificacion(tipoNotificacion), notification_id);

        // Advancing the shared counter keeps the next type's ids from overlapping this range.
        UnityEngine.PlayerPrefs.SetInt("contador_notification_number", notification_id);
        if (isFromUI)
        {
            // All rows are hidden behind the confirmation sign until Update changes the scene.
            cartel.active = true;
			anclaje1.SetActive(false);
			anclaje2.SetActive(false);
			anclaje3.SetActive(false);
			anclaje4.SetActive(false);
			anclaje5.SetActive(false);
			anclaje6.SetActive(false);
            mustReturn = true;
            timeReturn = UnityEngine.Time.time;

        }
    }

    /// <summary>
    /// Wake-up and bedtime reminders share the horario key group; every other type is its own
    /// group.
    /// </summary>
    public virtual string obtenerTipoNotificacion(string tipoNotificacion)
    {
        string tNot = string.Empty;
        if (tipoNotificacion.Contains("levantarse") || tipoNotificacion.Contains("acostarse") )
        {
            tNot = "horario";
        }
        else
            tNot = tipoNotificacion;
        return tNot;
    }

    public virtual void createTypeOfNotification(int seconds, int notification_ids, string tipoNotificacion)
    {


        // Stored before the message so the receiver can read the type; the Vector2 keeps both
        // integers exact, since the largest offset, about 604800 seconds, is far below the
        // 16777216 limit of float.
        UnityEngine.PlayerPrefs.SetString("tipoNotificacion", tipoNotificacion);
        SendMessage("createNotificationFromScheduler", new UnityEngine.Vector2(seconds, notification_ids));
    }

    public virtual int convertToSeconds(int hours, int minutes)
    {
        // Example: 8 hours 30 minutes gives (480 + 30) * 60 = 30600.
        return (hours * 60 + minutes) * 60;
    }
}
