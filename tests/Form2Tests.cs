/*
 * Drives Form2 through its controls and checks its column headers, import from a text file,
 * sorting on column click, export to a dated result file, dragging by the title image, hover image
 * swaps and checkurl. Protected On-event handlers are invoked by reflection, so mouse actions run
 * without a real pointer.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Form2Tests
{
    // Raises a control's protected On<Event> as a user's mouse would.
    static void Raise(Control control, string method, EventArgs args) =>
        control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });

    [Fact]
    public void OpensWithColumnsAndUser()
    {
        using (var ui = new Ui())
        {
            Assert.Equal(new[] { "编号", "网址", "DA值", "PA值", "状态" }, ui.Form.ListView1.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            Assert.Equal("当前用户：" + Environment.UserName + " | 软件版本：2016-08-02", ui.Form.Label14.Text);
        }
    }

    [Fact]
    public void ImportMakesARowPerNonBlankLineAndACancelOrALockedFileLeavesTheListEmpty()
    {
        using (var ui = new Ui())
        {
            ui.FileToOpen = Path.Combine(Path.GetTempPath(), "网址.txt");
            File.WriteAllText(ui.FileToOpen, "http://a.example/\r\n\r\nb.example\r\n  \r\nc.example\r\n");
            ui.Form.Button1.PerformClick();

            Assert.Equal(new[] { "Open", "提示" }, ui.Answered);
            Assert.Equal(new[] { "0", "2", "4" }, ui.Column(0));
            Assert.Equal(new[] { "http://a.example/", "b.example", "c.example" }, ui.Column(1));
            Assert.Equal(new[] { "--", "--", "--" }, ui.Column(3));
            Assert.Equal(new[] { "尚未检测", "尚未检测", "尚未检测" }, ui.Column(4));

            // Cancelling the dialog still clears the rows but keeps the five columns.
            ui.FileToOpen = null;
            ui.Form.Button1.PerformClick();
            Assert.Empty(ui.Form.ListView1.Items);
            Assert.Equal(5, ui.Form.ListView1.Columns.Count);

            string file = Path.Combine(Path.GetTempPath(), "网址.txt");
            // FileShare.None locks the file, so the read fails, yet the same two dialogs appear
            // and the list stays empty.
            using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                ui.FileToOpen = file;
                ui.Answered.Clear();
                ui.Form.Button1.PerformClick();
            }
            Assert.Equal(new[] { "Open", "提示" }, ui.Answered);
            Assert.Empty(ui.Form.ListView1.Items);
        }
    }

    static Ui WithFigures()
    {
        var ui = new Ui();
        ui.AddRows("a.example", "b.example", "c.example");
        // DA and PA are ordered differently, so sorting on one column gives a row order that
        // sorting on the other cannot.
        string[][] figures = { new[] { "45", "7" }, new[] { "9", "30" }, new[] { "100", "2" } };
        for (int i = 0; i < 3; i++)
        {
            ui.Form.ListView1.Items[i].SubItems[2].Text = figures[i][0];
            ui.Form.ListView1.Items[i].SubItems[3].Text = figures[i][1];
        }
        return ui;
    }

    [Fact]
    public void ColumnClickSortsByNumberDescendingThenAscending()
    {
        using (var ui = WithFigures())
        {
            Raise(ui.Form.ListView1, "OnColumnClick", new ColumnClickEventArgs(2));
            // A text compare would give 9, 45, 100 here, so this order shows the values compare as
            // numbers.
            Assert.Equal(new[] { "100", "45", "9" }, ui.Column(2));
            Raise(ui.Form.ListView1, "OnColumnClick", new ColumnClickEventArgs(2));
            Assert.Equal(new[] { "9", "45", "100" }, ui.Column(2));
        }
    }

    [Fact]
    public void ExportWritesTheRowsInTheirShownOrder()
    {
        var now = DateTime.Now;
        // Month and day are not zero-padded, and the file lives under result beside the
        // executable.
        string file = Path.Combine(Application.StartupPath, "result", now.Year + "-" + now.Month + "-" + now.Day + ".txt");
        File.Delete(file);
        using (var ui = WithFigures())
        {
            // One click sorts PA descending, 30, 7, 2, so the export must list b, a, c, each line
            // being address|DA|PA.
            Raise(ui.Form.ListView1, "OnColumnClick", new ColumnClickEventArgs(3));
            ui.Form.Button4.PerformClick();

            Assert.Equal(new[] { "提示" }, ui.Answered);
            Assert.Equal(new[] { "b.example|9|30", "a.example|45|7", "c.example|100|2" }, File.ReadAllLines(file));
        }
    }

    [Fact]
    public void TitleBarDragsAndSwapsImagesOnHover()
    {
        using (var ui = new Ui())
        {
            var start = ui.Form.Location;
            // Pressing at (10,10) and moving to (40,30) must shift the form by (30,20).
            Raise(ui.Form.PictureBox1, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Raise(ui.Form.PictureBox1, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 40, 30, 0));
            Assert.Equal(new System.Drawing.Point(start.X + 30, start.Y + 20), ui.Form.Location);

            // Each image must change on enter and change again on leave.
            foreach (var box in new[] { ui.Form.PictureBox2, ui.Form.PictureBox3 })
            {
                var image = box.Image;
                Raise(box, "OnMouseEnter", EventArgs.Empty);
                Assert.NotSame(image, box.Image);
                image = box.Image;
                Raise(box, "OnMouseLeave", EventArgs.Empty);
                Assert.NotSame(image, box.Image);
            }

        }
    }

    [Fact]
    public void CheckurlFindsAddressesFromRowOne()
    {
        using (var ui = new Ui())
        {
            ui.AddRows("a.example", "b.example", "c.example");
            // Row 0 is skipped, so a.example in row 0 is not found while c.example in row 2 is.
            Assert.True(ui.Form.checkurl("c.example"));
            Assert.False(ui.Form.checkurl("a.example"));
            Assert.False(ui.Form.checkurl("d.example"));
        }
    }
}
