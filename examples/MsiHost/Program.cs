// Plays msiexec for 021's custom actions: makes the install session from NAME=value arguments (as
// on msiexec's command line), calls the named custom-action entry with the session handle, and
// prints its return code, the properties it set and the session log.
//   dotnet run --project examples/MsiHost -- ValidateLicenseKey LICENSEKEY=abc123
// The entry is named by method, by class (Handler suffix optional) or as Class.Method.
using System.Reflection;
using CustomActions;

if (args.Length == 0)
{
    Console.Error.WriteLine("usage: MsiHost <custom action> [PROPERTY=value]...");
    return 2;
}

Type[] types;
try
{
    types = typeof(MsiSession).Assembly.GetTypes();
}
catch (ReflectionTypeLoadException ex)
{
    // Types over WinForms (not loaded here) are left out.
    types = ex.Types.Where(t => t != null).ToArray();
}

var entries = types.SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
    .Where(m => m.ReturnType == typeof(int) && m.GetParameters() is [{ ParameterType: var p }] && p == typeof(string))
    .ToList();
var named = entries.Where(m => new[] { m.Name, m.DeclaringType.Name, $"{m.DeclaringType.Name}.{m.Name}",
    $"{m.DeclaringType.FullName}.{m.Name}" }.Contains(args[0]) || m.DeclaringType.Name == args[0] + "Handler").ToList();
if (named.Count != 1)
{
    Console.Error.WriteLine($"'{args[0]}' names {named.Count} entries; the entries are:");
    entries.ForEach(m => Console.Error.WriteLine($"  {m.DeclaringType.FullName}.{m.Name}"));
    return 2;
}

string handle = Environment.ProcessId.ToString();
var session = new MsiSession(handle);
foreach (var arg in args.Skip(1))
{
    int eq = arg.IndexOf('=');
    session.SetProperty(arg[..eq], arg[(eq + 1)..]);
}
var before = new Dictionary<string, string>(session.Properties);

int result = (int)named[0].Invoke(null, [handle]);

Console.WriteLine($"{named[0].DeclaringType.FullName}.{named[0].Name} returned {result}");
var set = session.Properties.Where(p => before.GetValueOrDefault(p.Key) != p.Value).OrderBy(p => p.Key).ToList();
Console.WriteLine("properties set:" + (set.Count == 0 ? " none" : ""));
foreach (var (name, value) in set)
{
    Console.WriteLine($"  {name} = {value}");
}

string log = session.GetProperty("MsiLogFileLocation");
if (File.Exists(log))
{
    Console.WriteLine($"log ({log}):");
    Console.Write(File.ReadAllText(log));
    // The default log (%TEMP%\MSI<handle>.LOG) goes; one named on the command line stays.
    if (!args.Any(a => a.StartsWith("MsiLogFileLocation=")))
    {
        File.Delete(log);
    }
}
return result;
