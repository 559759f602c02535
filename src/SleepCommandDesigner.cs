/*
 * Supplies the sleep command's designer, whose search tags let users find it by typing sleep,
 * delay or wait.
 */
using System.Collections.Generic;
using GrapeCity.Forguncy.Commands;

namespace SleepCommand
{
    public class SleepCommandDesigner : CommandDesigner
    {
        // 这部分代码可以控制搜索功能
        // tag 里可以写入需要被搜索到的文字，比如你的命令名称
        public override IEnumerable<string> GetSearchTags()
        {
            yield return "sleep";
            yield return "delay";
            yield return "wait";
        }
    }
}
