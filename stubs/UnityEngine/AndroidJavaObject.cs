// Stand-in for the Unity engine: AndroidJavaObject, a Java object of the plain device stand-in.
namespace UnityEngine
{
	public class AndroidJavaObject : System.IDisposable
	{
		internal AndroidJavaObject() { }
		public void Dispose() { }

		public FieldType GetStatic<FieldType>(string fieldName) { return Answer<FieldType>(); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Answer<ReturnType>(); }

		// Java objects come back as plain device objects (SDKManager.IsPlayServicesAvailable calls on them); all else is default.
		static T Answer<T>() { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default(T); }
	}
}
