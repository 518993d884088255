// Stand-in for Unity's Java bridge on the headset (AndroidJavaObject, AndroidJavaClass): not Unity,
// no Java. The plug-in taltezo.com.gun.bluegun answers this machine's host name as the device
// serial; every other call answers an object of the bridge.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal readonly string className;

        public AndroidJavaObject(string className, params object[] args) => this.className = className;

        public T Call<T>(string methodName, params object[] args) =>
            (T)(className == "taltezo.com.gun.bluegun" && methodName == "getSerialNumber"
                ? Environment.MachineName
                : (object)new AndroidJavaObject(className + "." + methodName));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(className + "." + fieldName);
    }
}
