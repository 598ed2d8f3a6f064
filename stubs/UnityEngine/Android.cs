// Stand-in for Unity's Android bridge: there is no phone here, so each call logs itself, and a
// call that returns an object returns a new stand-in named after the call.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string label;

        internal AndroidJavaObject(string label)
        {
            this.label = label;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("android: " + label + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (ReturnType)(object)new AndroidJavaObject(label + "." + methodName + "()");
        }

        public override string ToString()
        {
            return label;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            return Call<ReturnType>(methodName, args);
        }
    }
}
