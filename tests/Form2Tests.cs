using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 谷歌权重批量查询工具;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Form2Tests
{
    [Fact]
    public void OpensWithColumnsAndUser()
    {
        var form = new Form2();
        form.Show();
        Application.DoEvents();
        Assert.Equal(new[] { "编号", "网址", "DA值", "PA值", "状态" }, form.ListView1.Columns.Cast<ColumnHeader>().Select(c => c.Text));
        Assert.Equal("当前用户：" + Environment.UserName + " | 软件版本：2016-08-02", form.Label14.Text);
        form.Dispose();
    }
}
