/*
 * Defines a Forguncy command that pauses for a number of seconds given by a formula; attributes
 * set its designer type, icon and category. ExecuteAsync evaluates the formula, converts the
 * result to a double, checks the range, waits, then logs the wait. A failure before the wait is
 * logged and returned as error code 422.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using GrapeCity.Forguncy.Commands;
using GrapeCity.Forguncy.Plugin;
using SleepCommand.Properties;

namespace SleepCommand;

[Designer("SleepCommand.SleepCommandDesigner, SleepCommand")]
[Icon("pack://application:,,,/SleepCommand;component/Resources/Icon.png")]
[ResourceCategory("Command_Category_ControlFlow")]
public class SleepCommand : Command, ICommandExecutableInServerSideAsync
{
    [Required]
    [ResourcesDisplayName("Sleep_Duration")]
    [FormulaProperty(CanSelectResource = false)]
    [SearchableProperty]
    public object? SleepDuration { get; set; }

    public override string ToString()
    {
        return Resource.Wait_Duration_Command;
    }

    public override CommandScope GetCommandScope()
    {
        return CommandScope.ServerSide | CommandScope.ClientSide;
    }

    public async Task<ExecuteResult> ExecuteAsync(IServerCommandExecuteContext dataContext)
    {
        string? sleepSecondsString;

        double sleepSeconds;

        try
        {
            var formulaResult = await dataContext.EvaluateFormulaAsync(SleepDuration);
            sleepSecondsString = formulaResult?.ToString();

            sleepSeconds = Convert.ToDouble(sleepSecondsString);
            // 2147482 seconds is 2147482000 ms, just under int.MaxValue (2147483647), the largest
            // delay Task.Delay accepts.
            if (sleepSeconds < 0 || sleepSeconds > 2147482)
            {
                throw new Exception(string.Format(GetPluginResource("Sleep_Duration_OutOfRange"), sleepSecondsString, 2147482));
            }
        }
        catch (Exception ex)
        {
            dataContext.Log.AppendLine(ex.Message);
            return new ExecuteResult
            {
                ErrCode = 422,
                Message = ex.Message
            };
        }

        await Task.Delay(TimeSpan.FromSeconds(sleepSeconds));

        // "0" matches the zero that a null string was converted to.
        string resultMessage = string.Format(Resource.Wait_Log, sleepSecondsString ?? "0");
        dataContext.Log.AppendLine(resultMessage);

        return new ExecuteResult
        {
            ErrCode = 0
        };
    }

    private static string GetPluginResource(string key)
    {
        return Resource.ResourceManager.GetString(key)!;
    }
}
