/*
 * Tests run the wait step against the stub server context, which hands formulas back unchanged,
 * and check its result, log and elapsed time. A last test reads the designer's view through
 * TypeDescriptor attributes and a designer created from its type name. The shared Run helper gives
 * each call a fresh context, so one run's log never mixes with another's.
 */
using System.ComponentModel;
using System.Diagnostics;
using GrapeCity.Forguncy.Commands;
using Xunit;

namespace SleepCommand.Tests;

public class SleepCommandTests
{
    private static async Task<(ExecuteResult Result, string Log, double Seconds)> Run(object? duration)
    {
        var context = new ServerCommandExecuteContext();
        // The watch starts before ExecuteAsync, so the elapsed time includes the wait itself.
        var watch = Stopwatch.StartNew();
        var result = await new SleepCommand { SleepDuration = duration }.ExecuteAsync(context);
        return (result, context.Log.ToString(), watch.Elapsed.TotalSeconds);
    }

    [Fact]
    public async Task WaitsTheDurationAndLogsIt()
    {
        var (result, log, seconds) = await Run("0.3");
        Assert.Equal(0, result.ErrCode);
        // The 0.28 bound leaves 0.02 s of slack below the 0.3 s asked for.
        Assert.True(seconds >= 0.28, $"waited {seconds} s");
        Assert.Contains("Waited 0.3 seconds", log);

        (result, log, _) = await Run(null);
        Assert.Equal(0, result.ErrCode);
        Assert.Contains("Waited 0 seconds", log);
    }

    [Theory]
    [InlineData("abc")]
    [InlineData("2147483")]
    [InlineData("-1")]
    public async Task RefusesABadDurationWithoutWaiting(string duration)
    {
        var (result, log, seconds) = await Run(duration);
        Assert.Equal(422, result.ErrCode);
        Assert.Contains(result.Message!, log);
        // The one-second bound shows a refused input returns without sleeping.
        Assert.True(seconds < 1, $"waited {seconds} s");
    }

    [Fact]
    public void ShowsInTheDesignerWithSearchTagsAndScope()
    {
        var command = new SleepCommand();
        var attributes = TypeDescriptor.GetAttributes(command);
        Assert.Equal("Wait", command.ToString());
        Assert.Equal("Control flow", attributes.OfType<CategoryAttribute>().Single().Category);
        Assert.Equal("Duration (seconds)", TypeDescriptor.GetProperties(command)["SleepDuration"]!.DisplayName);

        // The designer is found the way the host finds it, from the type name on
        // DesignerAttribute.
        var designerType = Type.GetType(attributes.OfType<DesignerAttribute>().Single().DesignerTypeName)!;
        var designer = (CommandDesigner)Activator.CreateInstance(designerType)!;
        Assert.Equal(new[] { "sleep", "delay", "wait" }, designer.GetSearchTags());
        Assert.Equal(CommandScope.ServerSide | CommandScope.ClientSide, command.GetCommandScope());
    }
}
