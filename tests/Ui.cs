using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using 谷歌权重批量查询工具;

/// <summary>
/// Opens Form2 as Program does, and answers Mono's managed dialogs (MsgBox, the open-file dialog) from a
/// WinForms timer while a test pumps messages.
/// </summary>
public sealed class Ui : IDisposable
{
    public readonly Form2 Form = new Form2();
    public readonly List<string> Answered = new List<string>();
    public string FileToOpen;
    readonly Timer answerer = new Timer { Interval = 100 };

    public Ui()
    {
        Form.Show();
        answerer.Tick += (s, e) =>
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Visible).ToList())
            {
                Answered.Add(dialog.Text);
                var open = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Open");
                if (open != null && FileToOpen != null)
                {
                    // The file name box is the one empty ComboBox; "Files of type" shows the filter.
                    dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = FileToOpen;
                    open.PerformClick();
                }
                else
                    dialog.Close();
            }
        };
        answerer.Start();
        Pump(() => false, 0.2);
    }

    public static void Pump(Func<bool> until, double seconds)
    {
        var watch = Stopwatch.StartNew();
        while (!until() && watch.Elapsed.TotalSeconds < seconds)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
    }

    public void AddRows(params string[] addresses)
    {
        for (int i = 0; i < addresses.Length; i++)
            Form.ListView1.Items.Add(i.ToString()).SubItems.AddRange(new[] { addresses[i], "--", "--", "尚未检测" });
    }

    public string[] Column(int index) => Form.ListView1.Items.Cast<ListViewItem>().Select(r => r.SubItems[index].Text).ToArray();

    public void Dispose()
    {
        answerer.Dispose();
        Form.Hide();
    }
}
