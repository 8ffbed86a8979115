// Stand-ins for three engine namespaces that the scripts' using lines name and no script calls
// into: each holds one small type so that the namespace exists.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute : System.Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
    }
}
