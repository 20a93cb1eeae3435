// Stand-in for Unity's engine: the bridge to the Java side (AndroidJavaClass, AndroidJavaObject,
// AndroidJavaProxy). A Java class name resolves to the C# stand-in the host registered for it
// (EngineHost.RegisterJavaClass); members are reached by name through reflection. A Java-side stand-in
// calls a client listener back through AndroidJavaProxy.Invoke(methodName, args), as the real bridge does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, this bridge reaches no Java VM. A class name, with '/' read as '.', picks a C#
    /// type, factory or object that the host registered. Constructors, methods, fields and
    /// properties are then found by name and by whether each argument converts to the parameter's
    /// type. A failing call comes back as an AndroidJavaException that carries the C# exception's
    /// type name and message.
    /// </summary>
    public delegate void AndroidJavaRunnable();

    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal static readonly Dictionary<string, object> s_Registry = new Dictionary<string, object>();

        internal object m_Target;   // the C# stand-in object, or null for a class
        internal Type m_Type;       // the type whose statics answer CallStatic/GetStatic
        internal string m_ClassName;

        internal AndroidJavaObject() { }
        internal AndroidJavaObject(object target)
        {
            m_Target = target;
            m_Type = target.GetType();
            m_ClassName = m_Type.FullName;
        }
        public AndroidJavaObject(string className, params object[] args)
        {
            object entry = Lookup(className);
            m_ClassName = className;
            object[] a = Unwrap(args);
            if (entry is Type t)
            {
                m_Target = Construct(t, a, className);
                m_Type = t;
            }
            else if (entry is Func<object[], object> factory)
            {
                m_Target = factory(a);
                m_Type = m_Target.GetType();
            }
            else throw new AndroidJavaException("java.lang.InstantiationException: " + className + " is registered as an object, not a class");
        }

        internal static object Lookup(string className)
        {
            lock (s_Registry)
                if (className != null && s_Registry.TryGetValue(className.Replace('/', '.'), out object entry)) return entry;
            throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        static object Construct(Type t, object[] args, string className)
        {
            foreach (ConstructorInfo c in t.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (TryConvert(c.GetParameters(), args, out object[] conv)) return c.Invoke(conv);
            throw new AndroidJavaException("java.lang.NoSuchMethodError: no constructor of " + className + " takes " + args.Length + " arguments");
        }

        public void Call(string methodName, params object[] args) { Invoke(false, methodName, args); }
        public T Call<T>(string methodName, params object[] args) => Wrap<T>(Invoke(false, methodName, args));
        public void CallStatic(string methodName, params object[] args) { Invoke(true, methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) => Wrap<T>(Invoke(true, methodName, args));
        public T Get<T>(string fieldName) => Wrap<T>(GetMember(false, fieldName));
        public void Set<T>(string fieldName, T val) { SetMember(false, fieldName, val); }
        public T GetStatic<T>(string fieldName) => Wrap<T>(GetMember(true, fieldName));
        /// <summary>
        /// Does nothing here, where Unity releases the Java reference the object holds.
        /// </summary>
        public void Dispose() { }

        BindingFlags Flags(bool isStatic)
            => BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | (isStatic || m_Target == null ? 0 : BindingFlags.Instance);

        object Invoke(bool isStatic, string name, object[] args)
        {
            object[] a = Unwrap(args);
            foreach (MethodInfo m in m_Type.GetMethods(Flags(isStatic)))
            {
                if (m.Name != name || m.IsGenericMethodDefinition || !TryConvert(m.GetParameters(), a, out object[] conv)) continue;
                try
                {
                    return m.Invoke(m.IsStatic ? null : m_Target, conv);
                }
                catch (TargetInvocationException e)
                {
                    throw new AndroidJavaException(e.InnerException?.GetType().Name + ": " + e.InnerException?.Message);
                }
            }
            throw new AndroidJavaException("java.lang.NoSuchMethodError: " + m_ClassName + "." + name + " with " + a.Length + " arguments");
        }

        object GetMember(bool isStatic, string name)
        {
            FieldInfo f = m_Type.GetField(name, Flags(isStatic));
            if (f != null) return f.GetValue(f.IsStatic ? null : m_Target);
            PropertyInfo p = m_Type.GetProperty(name, Flags(isStatic));
            if (p != null) return p.GetValue(p.GetMethod.IsStatic ? null : m_Target);
            throw new AndroidJavaException("java.lang.NoSuchFieldError: " + m_ClassName + "." + name);
        }

        void SetMember(bool isStatic, string name, object value)
        {
            object v = value is AndroidJavaObject o && !(value is AndroidJavaProxy) ? o.m_Target : value;
            FieldInfo f = m_Type.GetField(name, Flags(isStatic));
            if (f != null && TryConvert(f.FieldType, v, out object cf)) { f.SetValue(f.IsStatic ? null : m_Target, cf); return; }
            PropertyInfo p = m_Type.GetProperty(name, Flags(isStatic));
            if (p != null && TryConvert(p.PropertyType, v, out object cp)) { p.SetValue(p.SetMethod.IsStatic ? null : m_Target, cp); return; }
            throw new AndroidJavaException("java.lang.NoSuchFieldError: " + m_ClassName + "." + name);
        }

        internal static object[] Unwrap(object[] args)
        {
            if (args == null) return new object[0];
            object[] r = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
                r[i] = args[i] is AndroidJavaObject o && !(args[i] is AndroidJavaProxy) ? o.m_Target : args[i];
            return r;
        }

        internal static T Wrap<T>(object v)
        {
            if (v == null) return default(T);
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)))
                return v is AndroidJavaObject ? (T)v : (T)(object)new AndroidJavaObject(v);
            if (typeof(T) == typeof(AndroidJavaObject[]) && v is Array arr)
            {
                AndroidJavaObject[] r = new AndroidJavaObject[arr.Length];
                for (int i = 0; i < r.Length; i++) r[i] = arr.GetValue(i) == null ? null : new AndroidJavaObject(arr.GetValue(i));
                return (T)(object)r;
            }
            if (v is T t) return t;
            return (T)Convert.ChangeType(v, typeof(T));
        }

        internal static bool TryConvert(ParameterInfo[] ps, object[] args, out object[] conv)
        {
            conv = null;
            if (ps.Length != args.Length) return false;
            object[] r = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
                if (!TryConvert(ps[i].ParameterType, args[i], out r[i])) return false;
            conv = r;
            return true;
        }

        static bool TryConvert(Type type, object v, out object result)
        {
            result = v;
            if (v == null) return !type.IsValueType;
            if (type.IsInstanceOfType(v)) return true;
            if (type == typeof(AndroidJavaObject)) { result = new AndroidJavaObject(v); return true; }
            if (v is IConvertible && (type.IsPrimitive || type == typeof(string)))
            {
                try { result = Convert.ChangeType(v, type); return true; }
                catch (Exception) { return false; }
            }
            return false;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            object entry = Lookup(className);
            m_ClassName = className;
            if (entry is Type t) m_Type = t;
            else
            {
                m_Target = entry;
                m_Type = entry.GetType();
            }
        }
    }

    public class AndroidJavaProxy
    {
        public readonly AndroidJavaClass javaInterface;
        internal readonly string m_InterfaceName;

        public AndroidJavaProxy(string javaInterface) { m_InterfaceName = javaInterface; }
        public AndroidJavaProxy(AndroidJavaClass javaInterface)
        {
            this.javaInterface = javaInterface;
            m_InterfaceName = javaInterface?.m_ClassName;
        }

        /// <summary>Called by the Java side: runs the listener's method of that name.</summary>
        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            object[] a = AndroidJavaObject.Unwrap(args);
            foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (m.Name != methodName || !AndroidJavaObject.TryConvert(m.GetParameters(), a, out object[] conv)) continue;
                object r = m.Invoke(this, conv);
                return r == null ? null : r as AndroidJavaObject ?? new AndroidJavaObject(r);
            }
            throw new AndroidJavaException("No such proxy method: " + GetType().Name + "." + methodName + " with " + a.Length + " arguments");
        }
        public virtual AndroidJavaObject Invoke(string methodName, AndroidJavaObject[] javaArgs) => Invoke(methodName, (object[])javaArgs);
    }
}
