// Stand-in for Unity's Android bridge (AndroidJavaClass/AndroidJavaObject): there is no Java VM
// here, so the ad and product calls the game makes through it are logged and do nothing.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string javaName;

		public AndroidJavaObject(string javaName) { this.javaName = javaName; }

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaObject " + javaName + "." + methodName + "(" + string.Join(", ", args) + "): no Java VM here, nothing done");
		}

		// A static field of the Java class: a stand-in object that logs the calls made on it.
		public T GetStatic<T>(string fieldName)
		{
			object field = new AndroidJavaObject(javaName + "." + fieldName);
			return field is T t ? t : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
