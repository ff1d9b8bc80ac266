#:project ../src/PythonDispatcher.csproj
#:property PublishAot=false
// Does the loader service's part: makes the dispatcher and dispatches.
using DORVODOR.LoaderService;

var config = new Config { ["filepath"] = args[0], ["factory"] = args[1] };
var factory = (IDispatcherFactory)new COMObjectLoader().GetObjectFromProgID("DORVODOR.PythonDispatcher");
Paths paths = [.. args[2..]];
Console.WriteLine(factory.MakeDispatcher(config, paths).DispatchFromConfig(config, "System.Object"));

class Config : Dictionary<string, string>, IConfig
{
    public string GetValue(string name) => this[name];
}

class Paths : List<string>, IInteropEnumerable { }
