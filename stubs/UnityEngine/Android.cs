// Stand-in for the Unity engine: the Java bridge, only for java/util/Locale, answered from the
// process's current UI culture (the phone's locale is not here).
using System;
using System.Globalization;

namespace UnityEngine {

    public class AndroidJavaObject : IDisposable {
        private readonly CultureInfo _locale;

        internal AndroidJavaObject(CultureInfo locale) {
            _locale = locale;
        }

        public T Call<T>(string methodName) {
            if (_locale == null || methodName != "getISO3Language") {
                throw new NotSupportedException(methodName);
            }
            return (T)(object)_locale.ThreeLetterISOLanguageName;
        }

        /// <summary>No Java reference is held here, so there is nothing to release.</summary>
        public void Dispose() {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject {
        private readonly string _className;

        public AndroidJavaClass(string className) : base(null) {
            _className = className;
        }

        public T CallStatic<T>(string methodName) {
            if (_className != "java/util/Locale" || methodName != "getDefault") {
                throw new NotSupportedException(_className + "." + methodName);
            }
            return (T)(object)new AndroidJavaObject(CultureInfo.CurrentUICulture);
        }
    }
}
