// Stand-in for the DORVODOR loader service and its PythonCodeLoader COM server: no COM here, so a ProgID names a class of this build, and the Python runs in IronPython.
using IronPython.Hosting;
using System;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;

namespace DORVODOR.LoaderService
{
    public interface IConfig { string GetValue(string name); }
    public interface IInteropEnumerable : IEnumerable { }
    public interface IDispatcher { object DispatchFromConfig(IConfig cfg, string expected_interface); }
    public interface IDispatcherFactory { IDispatcher MakeDispatcher(IConfig config, IInteropEnumerable paths); }
    public interface IPythonCodeLoader { object GetPythonObject(string path, string factory, string expected_interface, IConfig cfg); }
    public interface ICOMObjectLoader { object GetObjectFromProgID(string progID); }

    public class COMObjectLoader : ICOMObjectLoader
    {
        public object GetObjectFromProgID(string progID)
        {
            return Activator.CreateInstance(typeof(COMObjectLoader).Assembly.GetTypes().Single(t => Marshal.GenerateProgIdForType(t) == progID));
        }
    }

    [ProgId("DORVODOR.PythonCodeLoader")]
    public class PythonCodeLoader : IPythonCodeLoader
    {
        public object GetPythonObject(string path, string factory, string expected_interface, IConfig cfg)
        {
            var engine = Python.CreateEngine();
            return engine.Operations.Invoke(engine.ExecuteFile(path).GetVariable(factory), cfg);
        }
    }
}
