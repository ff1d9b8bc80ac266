using DORVODOR.LoaderService;
using System;
using System.Runtime.InteropServices;


namespace DORVODOR.PythonDispatcher
{
    [ProgId("DORVODOR.PythonDispatcher")]
    [Guid("0035166A-F037-40d8-95F9-EE2F87160C65")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PythonDispatcher : IDispatcherFactory, IDispatcher
    {
        private IConfig _config;
        private string _path;
        public IDispatcher MakeDispatcher(IConfig config, IInteropEnumerable paths)
        {
            
            _config = config;
            _path = config.GetValue("filepath");
            // A relative path is tried under each folder in order and the first match wins; if
            // none match, it stays relative.
            if (!System.IO.Path.IsPathRooted(_path))
            {
                foreach (string path in paths)
                {
                    if (System.IO.File.Exists(System.IO.Path.Combine(path, this._path)))
                    {
                        this._path = System.IO.Path.Combine(path, this._path);
                        break;
                    }
                }
            }
            return this;
        }

        /// <summary>
        /// The script path and factory name come from the config given to MakeDispatcher, and cfg
        /// is passed on to the factory.
        /// </summary>
        public object DispatchFromConfig(IConfig cfg, string expected_interface)
        {
            ICOMObjectLoader loader = new COMObjectLoader();
            // The loader is created by ProgID on every call.
            IPythonCodeLoader pythonLoader = loader.GetObjectFromProgID("DORVODOR.PythonCodeLoader") as IPythonCodeLoader;
            return pythonLoader.GetPythonObject(this._path, _config.GetValue("factory"), expected_interface, cfg);
        }
    }
}
