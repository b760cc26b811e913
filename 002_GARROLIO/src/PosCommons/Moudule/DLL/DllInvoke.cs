using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace PosCommons.Moudule.DLL
{
    /// <summary>
    /// Calls into a module assembly that the POS loads by file name from its own folder.
    /// </summary>
    public class DllInvoke
    {
        /// <summary>
        /// Calls typeName.methodName(args) of the assembly, on a new instance unless the method is
        /// static; result is what it returns. Errors of the called method are thrown as they are.
        /// </summary>
        public static void Invoke(string dllFile, string typeName, string methodName, object[] args, out object result)
        {
            Assembly assembly = Load(dllFile);
            Type type = assembly.GetType(typeName, true);
            int count = args == null ? 0 : args.Length;
            MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == count);
            if (method == null)
            {
                throw new MissingMethodException(typeName, methodName);
            }
            object target = method.IsStatic ? null : Activator.CreateInstance(type);
            try
            {
                result = method.Invoke(target, args);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                throw ex.InnerException;
            }
        }

        private static Assembly Load(string dllFile)
        {
            string name = Path.GetFileNameWithoutExtension(dllFile);
            Assembly loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            return loaded ?? Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dllFile));
        }
    }
}
