// Stand-in for the platform's plug-in SDK, which no registry serves, and for its server's context:
// only the members the plug-in uses.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace GrapeCity.Forguncy.Commands
{
    [Flags]
    public enum CommandScope
    {
        ServerSide = 1,
        ClientSide = 2
    }

    public abstract class Command
    {
        public virtual CommandScope GetCommandScope()
        {
            return CommandScope.ClientSide;
        }
    }

    public interface ICommandExecutableInServerSideAsync
    {
        Task<ExecuteResult> ExecuteAsync(IServerCommandExecuteContext dataContext);
    }

    public interface IServerCommandExecuteContext
    {
        StringBuilder Log { get; }

        Task<object?> EvaluateFormulaAsync(object? formula);
    }

    public class ExecuteResult
    {
        public int ErrCode { get; set; }

        public string? Message { get; set; }
    }

    public abstract class CommandDesigner
    {
        public virtual IEnumerable<string> GetSearchTags()
        {
            return Array.Empty<string>();
        }
    }

    /// <summary>
    /// The server's side of one run. There is no formula engine here, so a formula is taken as the
    /// literal value it holds; the log collects the lines.
    /// </summary>
    public class ServerCommandExecuteContext : IServerCommandExecuteContext
    {
        public StringBuilder Log { get; } = new StringBuilder();

        public Task<object?> EvaluateFormulaAsync(object? formula)
        {
            return Task.FromResult(formula);
        }
    }
}

namespace GrapeCity.Forguncy.Plugin
{
    public class IconAttribute : Attribute
    {
        public IconAttribute(string uri)
        {
        }
    }

    public class FormulaPropertyAttribute : Attribute
    {
        public bool CanSelectResource { get; set; }
    }

    public class SearchablePropertyAttribute : Attribute
    {
    }
}
