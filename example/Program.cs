// The host's part: makes the wait step, shows it as the designer would, then runs it with the
// stub server context.
using System.ComponentModel;
using GrapeCity.Forguncy.Commands;

var command = new SleepCommand.SleepCommand { SleepDuration = args.FirstOrDefault() };
var attributes = TypeDescriptor.GetAttributes(command);
Console.WriteLine($"Step: {command}");
Console.WriteLine($"Category: {attributes.OfType<CategoryAttribute>().Single().Category}");
Console.WriteLine($"Property: {TypeDescriptor.GetProperties(command)["SleepDuration"]!.DisplayName}");
var designerType = Type.GetType(attributes.OfType<DesignerAttribute>().Single().DesignerTypeName)!;
var designer = (CommandDesigner)Activator.CreateInstance(designerType)!;
Console.WriteLine($"Search tags: {string.Join(", ", designer.GetSearchTags())}");
Console.WriteLine($"Scope: {command.GetCommandScope()}");

var context = new ServerCommandExecuteContext();
var result = await command.ExecuteAsync(context);
Console.Write(context.Log);
Console.WriteLine($"ErrCode: {result.ErrCode}");
