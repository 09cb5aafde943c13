/*
 * One named step of support package creation, held as a delegate that returns a task. It has an
 * enabled flag that defaults to true and a weight that defaults to one.
 */
namespace PRIVERIO.Client.WPF.Services.Models;

internal class SupportPackageTask
{
    public string Name { get; }
    public Func<Task> Action { get; }
    public bool IsEnabled { get; }
    public int Weight { get; }

    public SupportPackageTask(string name,
                              Func<Task> action,
                              bool isEnabled = true,
                              int weight = 1)
    {
        Name = name;
        Action = action;
        IsEnabled = isEnabled;
        Weight = weight;
    }

    public SupportPackageTask(string name,
                              Action action,
                              bool isEnabled = true,
                              int weight = 1)
    {
        Name = name;
        IsEnabled = isEnabled;
        Weight = weight;

        // Adapts the synchronous action to Func<Task>. The action runs only when the delegate is
        // invoked, and any exception it throws escapes that call directly instead of arriving as a
        // faulted task.
        Action = () =>
        {
            action();
            return Task.CompletedTask;
        };
    }
}
