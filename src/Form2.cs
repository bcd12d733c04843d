/*
 * Loads a list of web addresses from a text file into a five-column ListView, checks each address
 * on worker threads, and writes the two returned scores back into the rows. Button2_Click primes
 * shared cookies with getcookie, copies every row into the allurls queue as "id|url", and starts
 * five getdapa threads. Each thread takes entries through geturl, which serializes access with
 * TaskMux, then posts to Module1.checksite and parses the reply. Results reach the UI only through
 * Invoke on the zhuaqu delegate, which points at shuchu. The xiancs counter is shared by the
 * workers, Button3_Click and Timer1_Tick, and the timer re-enables the buttons once the count
 * drops to zero. Button4_Click appends the rows to a dated file, and the borderless window is
 * dragged and closed through its picture boxes.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;  //包含了多线程
using 谷歌权重批量查询工具.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Net;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace 谷歌权重批量查询工具
{
    [DesignerGenerated()]
    public class Form2 : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox _GroupBox1;
        private System.Windows.Forms.ListView _ListView1;
        private System.Windows.Forms.Button _Button1;
        private System.Windows.Forms.Button _Button2;
        private System.Windows.Forms.Button _Button3;
        private System.Windows.Forms.OpenFileDialog _OpenFileDialog1;
        private System.Windows.Forms.Timer _Timer1;
        private System.Windows.Forms.Panel _Panel6;
        private System.Windows.Forms.Label _Label11;
        private System.Windows.Forms.Label _Label14;
        private System.Windows.Forms.Button _Button4;
        private System.Windows.Forms.PictureBox _PictureBox1;
        private System.Windows.Forms.PictureBox _PictureBox3;
        private System.Windows.Forms.PictureBox _PictureBox2;
        private System.Windows.Forms.WebBrowser _WebBrowser1;

        // Form 重写 dispose 以清理组件列表。
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                // base.Dispose runs in finally, so the form and its child controls are released
                // even if disposing the components container throws.
                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// Matches the parameters of shuchu. Workers pass an instance of it to Invoke, so the
        /// ListView is only touched on the UI thread.
        /// </summary>
        public delegate void zhuaqushuchu(string id, string str, bool YesOrNo);
        /// <summary>
        /// These are Win32 class-style accessors from user32. Form2_Load uses them with GCL_STYLE
        /// to OR CS_DROPSHADOW into the window class, which gives the borderless form a drop
        /// shadow.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SetClassLongA", CharSet = System.Runtime.InteropServices.CharSet.Ansi,SetLastError = true,ExactSpelling = true)]
        public static extern int SetClassLong(int hwnd, int nIndex, int dwNewLong);


        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "GetClassLongA", CharSet = System.Runtime.InteropServices.CharSet.Ansi,SetLastError = true,ExactSpelling = true)]
        public static extern int GetClassLong(int hwnd, int nIndex);

        /// <summary>
        /// 互斥对象"玩家"
        /// </summary>
        private Mutex TaskMux;
        /// <summary>
        /// 用于存储抓取结果的集合
        /// </summary>
        private Collection allurls;
        /// <summary>
        /// 现在线程数
        /// </summary>
        private int xiancs;

        /// <summary>
        /// Holds the worker threads of the last start. Slot 0 stays empty and slots 1 through nn
        /// hold the threads, matching the 1-based loops in Button2_Click and Button3_Click.
        /// </summary>
        private Thread[] allxc;
        /// <summary>
        /// Thread count for the current run. Button2_Click sets it to 5 whatever the row count, and
        /// Button3_Click loops up to it.
        /// </summary>
        private int nn;
        /// <summary>
        /// The cursor point inside PictureBox1 where the left button went down. The drag handler
        /// moves the form by the cursor's offset from this point.
        /// </summary>
        private Point m_ptDragStart = default(Point);
        private const int GCL_STYLE = -26;
        private const int CS_DROPSHADOW = 0x20000;
        /// <summary>
        /// Assigned to shuchu in the constructor. getdapa passes it to Invoke along with the
        /// address and result.
        /// </summary>
        public zhuaqushuchu zhuaqu;

        /// <summary>
        /// The mutex, queue and delegate are created before InitializeComponent. Its property
        /// setters attach the control event handlers, so every handler finds these objects ready.
        /// </summary>
        public Form2()
        {
            Load += Form2_Load;
            FormClosing += Form2_FormClosing;
            TaskMux = new Mutex();
            allurls = new Collection();
            zhuaqu = shuchu;
            InitializeComponent();
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2));
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.ListView1 = new System.Windows.Forms.ListView();
            this.Button1 = new System.Windows.Forms.Button();
            this.Button2 = new System.Windows.Forms.Button();
            this.Button3 = new System.Windows.Forms.Button();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.Panel6 = new System.Windows.Forms.Panel();
            this.Label11 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.Button4 = new System.Windows.Forms.Button();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.PictureBox3 = new System.Windows.Forms.PictureBox();
            this.PictureBox2 = new System.Windows.Forms.PictureBox();
            this.WebBrowser1 = new System.Windows.Forms.WebBrowser();
            this.GroupBox1.SuspendLayout();
            this.Panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.PictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.PictureBox3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.PictureBox2).BeginInit();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.ListView1);
            this.GroupBox1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.GroupBox1.ForeColor = System.Drawing.Color.Green;
            this.GroupBox1.Location = new System.Drawing.Point(7, 55);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(448, 448);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "查询结果";
            // 
            // ListView1
            // 
            this.ListView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ListView1.GridLines = true;
            this.ListView1.Location = new System.Drawing.Point(2, 16);
            this.ListView1.Name = "ListView1";
            this.ListView1.Size = new System.Drawing.Size(444, 429);
            this.ListView1.TabIndex = 0;
            this.ListView1.UseCompatibleStateImageBehavior = false;
            // 
            // Button1
            // 
            this.Button1.BackColor = System.Drawing.Color.White;
            this.Button1.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.Button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Button1.Location = new System.Drawing.Point(7, 513);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(101, 30);
            this.Button1.TabIndex = 1;
            this.Button1.Text = "导入查询网址";
            this.Button1.UseVisualStyleBackColor = false;
            // 
            // Button2
            // 
            this.Button2.BackColor = System.Drawing.Color.White;
            this.Button2.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.Button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Button2.ForeColor = System.Drawing.Color.Green;
            this.Button2.Location = new System.Drawing.Point(148, 513);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(91, 30);
            this.Button2.TabIndex = 2;
            this.Button2.Text = "开始查询";
            this.Button2.UseVisualStyleBackColor = false;
            // 
            // Button3
            // 
            this.Button3.BackColor = System.Drawing.Color.White;
            this.Button3.Enabled = false;
            this.Button3.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.Button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Button3.ForeColor = System.Drawing.Color.Red;
            this.Button3.Location = new System.Drawing.Point(245, 513);
            this.Button3.Name = "Button3";
            this.Button3.Size = new System.Drawing.Size(91, 30);
            this.Button3.TabIndex = 3;
            this.Button3.Text = "停止查询";
            this.Button3.UseVisualStyleBackColor = false;
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.FileName = "OpenFileDialog1";
            // 
            // Panel6
            // 
            this.Panel6.BackColor = System.Drawing.Color.White;
            this.Panel6.BackgroundImage = global::谷歌权重批量查询工具.My.Resources.Resources.boot;
            this.Panel6.Controls.Add(this.Label11);
            this.Panel6.Controls.Add(this.Label14);
            this.Panel6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Panel6.Location = new System.Drawing.Point(0, 555);
            this.Panel6.Name = "Panel6";
            this.Panel6.Size = new System.Drawing.Size(463, 30);
            this.Panel6.TabIndex = 22;
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.BackColor = System.Drawing.Color.Transparent;
            this.Label11.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Label11.ForeColor = System.Drawing.Color.DimGray;
            this.Label11.Location = new System.Drawing.Point(294, 6);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(166, 17);
            this.Label11.TabIndex = 4;
            this.Label11.Text = "星河旗下软件 - softstudio.example";
            // 
            // Label14
            // 
            this.Label14.AutoSize = true;
            this.Label14.ForeColor = System.Drawing.Color.Gray;
            this.Label14.Location = new System.Drawing.Point(7, 6);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(53, 17);
            this.Label14.TabIndex = 0;
            this.Label14.Text = "Label14";
            // 
            // Button4
            // 
            this.Button4.BackColor = System.Drawing.Color.White;
            this.Button4.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.Button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Button4.Location = new System.Drawing.Point(371, 513);
            this.Button4.Name = "Button4";
            this.Button4.Size = new System.Drawing.Size(84, 30);
            this.Button4.TabIndex = 23;
            this.Button4.Text = "按排序导出";
            this.Button4.UseVisualStyleBackColor = false;
            // 
            // PictureBox1
            // 
            this.PictureBox1.Image = global::谷歌权重批量查询工具.My.Resources.Resources.bar1;
            this.PictureBox1.Location = new System.Drawing.Point(0, 0);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(463, 50);
            this.PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox1.TabIndex = 24;
            this.PictureBox1.TabStop = false;
            // 
            // PictureBox3
            // 
            this.PictureBox3.Image = global::谷歌权重批量查询工具.My.Resources.Resources.guanbi;
            this.PictureBox3.Location = new System.Drawing.Point(438, 0);
            this.PictureBox3.Name = "PictureBox3";
            this.PictureBox3.Size = new System.Drawing.Size(25, 23);
            this.PictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox3.TabIndex = 26;
            this.PictureBox3.TabStop = false;
            // 
            // PictureBox2
            // 
            this.PictureBox2.Image = global::谷歌权重批量查询工具.My.Resources.Resources.zuixiao;
            this.PictureBox2.Location = new System.Drawing.Point(416, 0);
            this.PictureBox2.Name = "PictureBox2";
            this.PictureBox2.Size = new System.Drawing.Size(20, 23);
            this.PictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox2.TabIndex = 25;
            this.PictureBox2.TabStop = false;
            // 
            // WebBrowser1
            // 
            this.WebBrowser1.Location = new System.Drawing.Point(116, 512);
            this.WebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebBrowser1.Name = "WebBrowser1";
            this.WebBrowser1.Size = new System.Drawing.Size(21, 20);
            this.WebBrowser1.TabIndex = 27;
            this.WebBrowser1.Visible = false;
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::谷歌权重批量查询工具.My.Resources.Resources.mainbg;
            this.ClientSize = new System.Drawing.Size(463, 584);
            this.Controls.Add(this.WebBrowser1);
            this.Controls.Add(this.PictureBox3);
            this.Controls.Add(this.PictureBox2);
            this.Controls.Add(this.PictureBox1);
            this.Controls.Add(this.Button4);
            this.Controls.Add(this.Panel6);
            this.Controls.Add(this.Button3);
            this.Controls.Add(this.Button2);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.GroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "谷歌权重批量查询工具";
            this.GroupBox1.ResumeLayout(false);
            this.Panel6.ResumeLayout(false);
            this.Panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.PictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.PictureBox3).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.PictureBox2).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        internal virtual System.Windows.Forms.GroupBox GroupBox1
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._GroupBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                this._GroupBox1 = value;
            }
        }

        internal virtual System.Windows.Forms.ListView ListView1
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._ListView1;
            }

            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                // The designer assigns each control through its property. The setter detaches the
                // handlers from the previous control and attaches them to the new one, so
                // replacing a control never leaves a handler wired to both. Synchronized locks the
                // form instance during the swap.
                ColumnClickEventHandler obj1 = ListView1_ColumnClick;
                EventHandler obj2 = ListView1_SelectedIndexChanged;
                if ((this._ListView1 != null))
                {
                    this._ListView1.ColumnClick -= obj1;
                    this._ListView1.SelectedIndexChanged -= obj2;
                }

                this._ListView1 = value;
                if ((this._ListView1 != null))
                {
                    this._ListView1.ColumnClick += obj1;
                    this._ListView1.SelectedIndexChanged += obj2;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Button1
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._Button1;
            }

            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                EventHandler obj = Button1_Click;
                if ((this._Button1 != null))
                {
                    this._Button1.Click -= obj;
                }

                this._Button1 = value;
                if ((this._Button1 != null))
                {
                    this._Button1.Click += obj;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Button2
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._Button2;
            }

            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                EventHandler obj = Button2_Click;
                if ((this._Button2 != null))
                {
                    this._Button2.Click -= obj;
                }

                this._Button2 = value;
                if ((this._Button2 != null))
                {
                    this._Button2.Click += obj;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Button3
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._Button3;
            }

            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                EventHandler obj = Button3_Click;
                if ((this._Button3 != null))
                {
                    this._Button3.Click -= obj;
                }

                this._Button3 = value;
                if ((this._Button3 != null))
                {
                    this._Button3.Click += obj;
                }
            }
        }

        internal virtual System.Windows.Forms.OpenFileDialog OpenFileDialog1
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._OpenFileDialog1;
            }

            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                this._OpenFileDialog1 = value;
            }
        }

        internal virtual System.Windows.Forms.Timer Timer1
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._Timer1;
            }

            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                EventHandler obj = Timer1_Tick;
                if ((this._Timer1 != null))
                {
                    this._Timer1.Tick -= obj;
                }

                this._Timer1 = value;
                if ((this._Timer1 != null))
                {
                    this._Timer1.Tick += obj;
                }
            }
        }

        internal virtual System.Windows.Forms.Panel Panel6
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._Panel6;
            }

            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                this._Panel6 = value;
            }
        }

        internal virtual System.Windows.Forms.Label Label11
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._Label11;
            }

            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                this._Label11 = value;
            }
        }

        internal virtual System.Windows.Forms.Label Label14
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._Label14;
            }

            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                this._Label14 = value;
            }
        }

        internal virtual System.Windows.Forms.Button Button4
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._Button4;
            }

            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                EventHandler obj = Button4_Click;
                if ((this._Button4 != null))
                {
                    this._Button4.Click -= obj;
                }

                this._Button4 = value;
                if ((this._Button4 != null))
                {
                    this._Button4.Click += obj;
                }
            }
        }

        internal virtual System.Windows.Forms.PictureBox PictureBox1
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._PictureBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                MouseEventHandler obj1 = PictureBox1_MouseMove;
                MouseEventHandler obj2 = PictureBox1_MouseDown;
                if ((this._PictureBox1 != null))
                {
                    this._PictureBox1.MouseMove -= obj1;
                    this._PictureBox1.MouseDown -= obj2;
                }

                this._PictureBox1 = value;
                if ((this._PictureBox1 != null))
                {
                    this._PictureBox1.MouseMove += obj1;
                    this._PictureBox1.MouseDown += obj2;
                }
            }
        }

        internal virtual System.Windows.Forms.PictureBox PictureBox3
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._PictureBox3;
            }

            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                EventHandler obj1 = PictureBox3_MouseLeave;
                EventHandler obj2 = PictureBox3_MouseEnter;
                EventHandler obj3 = PictureBox3_Click;
                if ((this._PictureBox3 != null))
                {
                    this._PictureBox3.MouseLeave -= obj1;
                    this._PictureBox3.MouseEnter -= obj2;
                    this._PictureBox3.Click -= obj3;
                }

                this._PictureBox3 = value;
                if ((this._PictureBox3 != null))
                {
                    this._PictureBox3.MouseLeave += obj1;
                    this._PictureBox3.MouseEnter += obj2;
                    this._PictureBox3.Click += obj3;
                }
            }
        }

        internal virtual System.Windows.Forms.PictureBox PictureBox2
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._PictureBox2;
            }

            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                EventHandler obj1 = PictureBox2_MouseLeave;
                EventHandler obj2 = PictureBox2_MouseEnter;
                EventHandler obj3 = PictureBox2_Click;
                if ((this._PictureBox2 != null))
                {
                    this._PictureBox2.MouseLeave -= obj1;
                    this._PictureBox2.MouseEnter -= obj2;
                    this._PictureBox2.Click -= obj3;
                }

                this._PictureBox2 = value;
                if ((this._PictureBox2 != null))
                {
                    this._PictureBox2.MouseLeave += obj1;
                    this._PictureBox2.MouseEnter += obj2;
                    this._PictureBox2.Click += obj3;
                }
            }
        }

        internal virtual System.Windows.Forms.WebBrowser WebBrowser1
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._WebBrowser1;
            }

            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                this._WebBrowser1 = value;
            }
        }

        /// <summary>
        /// Rebuilds the empty ListView first, so a new import replaces the earlier rows rather than
        /// adding to them. loadlistview's ClearProjectError also resets the error state that is
        /// checked after the import.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            loadlistview();
            OpenFileDialog1.FileName = "";
            OpenFileDialog1.Filter = "网址列表|*.TXT";
            if (OpenFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    int n = 0;
                    // The file is read with the system ANSI code page and split on CRLF only, so a
                    // file with bare LF line endings yields one long entry.
                    string[] arr = Strings.Split(My.MyProject.Computer.FileSystem.ReadAllText(OpenFileDialog1.FileName, Encoding.Default),"\r\n");
                    
                    var loopTo = Information.UBound(arr, 1);
                    for (int num1 = 0; num1 <= loopTo; num1++)
                    {
                        if ((Strings.Trim(arr[num1]) != ""))
                        {
                            // The first column holds the line's index in the file, blank lines
                            // included, so lines "a.com", "", "b.com" get the numbers 0 and 2. The
                            // other cells start as "--", "--" and "尚未检测".
                            var lvi = ListView1.Items.Add(Conversions.ToString(num1));
                            lvi.SubItems.AddRange(new string[] { arr[num1], "--", "--", "尚未检测" });
                            // n counts only the non-blank lines, and it is the figure shown in the
                            // success message.
                            n = checked(n + 1);
                        }
                    }

                    Interaction.MsgBox("已导入成功"+Conversions.ToString(n)+"条", MsgBoxStyle.OkOnly,"提示");
                }
                catch (Exception ex)
                {
                    Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                }
                // This reads the VB project error state, which the catch above sets when the file
                // can't be read.
                if ((Information.Err().Number != 0))
                    Interaction.MsgBox("导入格式错误", MsgBoxStyle.OkOnly, "提示");
            }
        }

        /// <summary>
        /// ListView.Clear removes both items and columns, so the five columns are added again here.
        /// Their order fixes the SubItems indexes used elsewhere: 1 is the address, 2 DA, 3 PA and
        /// 4 the status.
        /// </summary>
        public void loadlistview()
        {
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();

            try
            {
                var lvw = ListView1;
                lvw.Clear();
                lvw.View = System.Windows.Forms.View.Details;
                lvw.FullRowSelect = true;
                lvw.Columns.Add("编号", 50);
                lvw.Columns.Add("网址", 200);
                lvw.Columns.Add("DA值", 50);
                lvw.Columns.Add("PA值", 50);
                lvw.Columns.Add("状态", 80);
                lvw.MultiSelect = false;
                lvw.CheckBoxes = false;
                lvw = null;
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
        }


        /// <summary>
        /// Reports whether any row from index 1 onward has exactly this address text. Row 0 is
        /// never compared, and a list of zero or one rows returns false.
        /// </summary>
        public bool checkurl(object str)
        {
            if ((ListView1.Items.Count > 1))
            {
                var loopTo = checked(ListView1.Items.Count - 1);
                for (int i = 1; i <= loopTo; i++)
                {
                    if ((ListView1.Items[i].SubItems[1].Text == Conversions.ToString(str)))
                        return true;
                }
            }

            return false;
        }

        private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // EndApp ends the whole process, not just this form, which also stops any worker
            // threads still running.
            Microsoft.VisualBasic.CompilerServices.ProjectData.EndApp();
        }
        private void PictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left))
            {
                m_ptDragStart.X = e.X;
                m_ptDragStart.Y = e.Y;
            }
        }
        private void PictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left))
            {
                var location = Location;
                var distanceX = checked(e.X - m_ptDragStart.X);
                var distanceY = checked(e.Y - m_ptDragStart.Y);
                // Moves are applied only past one pixel in either axis. Pressing at (100, 20) and
                // moving to (110, 25) shifts the form by (10, 5). The picture box moves with the
                // form, so the next offset is measured from the same grab point again.
                if ((Math.Abs(distanceX) > 1 | Math.Abs(distanceY) > 1))
                {
                    Location = checked(new Point(location.X + distanceX, location.Y + distanceY));
                }
            }
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            // The style change applies to the window class, so it is read with GetClassLong and
            // ORed rather than overwritten, keeping the class's other style bits.
            SetClassLong((int)this.Handle, GCL_STYLE, (GetClassLong((int)this.Handle, GCL_STYLE) | CS_DROPSHADOW));
            Label14.Text = "当前用户：" + Module1.uname + " | 软件版本：" + "2016-08-02";
            loadlistview();
            WebBrowser1.Navigate("http://www.softstudio.example/googletool.html");
        }

        /// <summary>
        /// Issues one GET using the shared Module1.Cookies container, so any cookies the page sets
        /// are stored there before the checks start. The body is read to the end and discarded.
        /// Exceptions from the request propagate to the caller.
        /// </summary>
        public void getcookie(object url) 
        {
            HttpWebRequest request = (HttpWebRequest)(HttpWebRequest.Create(new System.Uri(Conversions.ToString(url))));
            // The timeout is 30000*10 milliseconds, which is five minutes.
            request.Timeout = 30000*10;
            request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/48.0.2564.116 Safari/537.36";
            request.CookieContainer = Module1.Cookies;
            request.Method = "GET";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Accept = "application/json, text/javascript, */*; q=0.01";
            request.KeepAlive = true;
            request.AllowAutoRedirect = true;
            Stream streams;

            HttpWebResponse response = (HttpWebResponse)(request.GetResponse());
            response.Cookies = Module1.Cookies.GetCookies(request.RequestUri);
            streams = response.GetResponseStream();
            StreamReader reader = new StreamReader(streams,Encoding.GetEncoding("utf-8"));
            reader.ReadToEnd();
            request.Abort(); 
            reader.Close();
            streams.Close();
            response.Close();
        }

        private void PictureBox2_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void PictureBox2_MouseEnter(object sender, EventArgs e)
        {
            PictureBox2.Image = My.Resources.Resources.zuixiao_1;
        }

        private void PictureBox2_MouseLeave(object sender, EventArgs e)
        {
            PictureBox2.Image = My.Resources.Resources.zuixiao;
        }

        private void PictureBox3_Click(object sender, EventArgs e)
        {
            // The one-second pause lets the launched browser start before the process ends.
            // Where the page can't be opened (Mono opens no URL), the program still ends.
            try
            {
                Process.Start("http://www.softstudio.example/softcenter_yewu.php");
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
            System.Threading.Thread.Sleep(1000);
            Microsoft.VisualBasic.CompilerServices.ProjectData.EndApp();
        }

        private void PictureBox3_MouseEnter(object sender, EventArgs e)
        {
            PictureBox3.Image = My.Resources.Resources.guanbi_1;
        }

        private void PictureBox3_MouseLeave(object sender, EventArgs e)
        {
            PictureBox3.Image = My.Resources.Resources.guanbi;
        }

        private void Button2_Click(object sender, EventArgs e)
        {

            // Raises the per-host connection limit and idle time for every later HttpWebRequest in
            // the process, so the five workers posting to one host are not held to the default
            // limit of two connections.
            ServicePointManager.DefaultConnectionLimit = 65500;
            ServicePointManager.MaxServicePointIdleTime = 3600000;

            Button3.Enabled = true;
            Button2.Enabled = false;
            nn = 0;
            // This runs synchronously on the UI thread, so the form waits for it, up to the
            // five-minute timeout, before any row is queued.
            getcookie(Module1.checksite + "/moz-rank-checker");
            
            var loopTo = checked(ListView1.Items.Count - 1);
            for (int i = 0; i <= loopTo; i++)
            {
                ListView1.Items[i].SubItems[4].Text = "正在检测";
                // Every row is marked and queued as "id|url". DoEvents repaints the list between
                // rows so the status change shows on a long list.
                allurls.Add(ListView1.Items[i].SubItems[0].Text + "|" + ListView1.Items[i].SubItems[1].Text);
                Application.DoEvents();
            }
                 
            if (ListView1.Items.Count < 5) { nn = 5; } else{ nn = 5;};
            // The array has nn + 1 slots because the threads are stored from index 1.
            allxc = new System.Threading.Thread[checked(nn + 1)];
            for (int i = 1; i <= nn; i++)
            {
                allxc[i] = new System.Threading.Thread(getdapa);
                allxc[i].Start();
                // xiancs counts live workers. It rises once per start and falls once per exit in
                // getdapa, or once per aborted thread in Button3_Click.
                System.Threading.Interlocked.Increment(ref xiancs);
                // The 100 ms pause staggers the workers' first requests.
                System.Threading.Thread.Sleep(100);
            }
            // The timer polls xiancs on the UI thread and resets the buttons when the run is over.
            Timer1.Enabled = true;    
        }

        /// <summary>
        /// Worker loop: it takes one "id|url" entry at a time, posts it and reports the result
        /// through Invoke. When the queue is empty it lowers xiancs once and exits.
        /// </summary>
        public void getdapa() 
        {
            string panow;
            string[] dastr2 = null;
            string danow = "";
            panow = "";
            while (true) 
            {
                try
                {
                    // Count is read without TaskMux, so another worker can take the last entry
                    // before geturl runs. geturl then returns "", which splits into one element,
                    // so dastr2[1] throws and the catch skips the report because Length is 1.
                    if (!(allurls.Count > 0))
                    {
                        System.Threading.Interlocked.Decrement(ref xiancs);
                        break;
                    }
                    dastr2 = Strings.Split(geturl(),"|");

                    // Posts "url=" plus the address to the checkAuthority path of
                    // Module1.checksite and receives the reply text.
                    string htm = Module1.senddata("url=" + dastr2[1], Module1.checksite + "/ajax/checkAuthority", Module1.checksite + "/moz-rank-checker");
                    // The response is expected to contain domain_auth, then page_auth, then
                    // m_rank, in that order. If nothing matches, matches[0] throws and the catch
                    // marks that row "检测失败", as it does when the post fails.
                    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("domain_auth\":\"(?<da>[^\"]*)\",\"page_auth\":\"(?<pa>[^\"]*)\",\"m_rank");
                    MatchCollection matches = reg.Matches(htm);
                    // Any "</div>" inside the DA value is stripped before it is stored.
                    danow = Strings.Replace(matches[0].Groups["da"].Value, "</div>", "");
                    panow = matches[0].Groups["pa"].Value;

                    // Invoke blocks until shuchu has run on the UI thread. Only the address part
                    // of the entry is sent, because shuchu finds rows by address.
                    Invoke(zhuaqu, new object[] { dastr2[1], (danow + "|" + panow) + "|", true });
                    danow = "";
                    panow = "";
                    // Each worker waits 300 ms between requests, so five workers send at most
                    // about 16 requests a second, not counting request time.
                    System.Threading.Thread.Sleep(300);
                }
                catch (Exception ex)
                {
                    Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                    // A ThreadAbortException raised by Button3_Click is excluded, so an aborted
                    // row is not marked failed. The runtime raises it again at the end of this
                    // catch, so the thread still ends without reaching its own Decrement.
                    if (dastr2 != null && dastr2.Length > 1 && !(ex is System.Threading.ThreadAbortException))
                        Invoke(zhuaqu, new object[] { dastr2[1], "", false });
                    Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// 把查询结果写回列表：id 为网址，str 为 "DA|PA|"，YesOrNo 为 False 时只写状态"检测失败"
        /// </summary>
        public void shuchu(string id, string str, bool YesOrNo)
        {
            // Every row whose address equals id is updated, so a duplicated address gets the same
            // result in each of its rows. With str "35|42|", the split gives "35", "42" and an
            // empty third part.
            var loopTo = checked(ListView1.Items.Count - 1);
            for (int i = 0; i <= loopTo; i++)
            {
                if ((ListView1.Items[i].SubItems[1].Text == id))
                {
                    if (YesOrNo)
                    {
                        string[] arr = Strings.Split(str, "|");
                        ListView1.Items[i].SubItems[2].Text = arr[0];
                        ListView1.Items[i].SubItems[3].Text = arr[1];
                        ListView1.Items[i].SubItems[4].Text = "检测完成";
                    }
                    else
                    {
                        ListView1.Items[i].SubItems[4].Text = "检测失败";
                    }
                }
            }
        }

        /// <summary>
        /// allurls is a Visual Basic Collection, so its first item is at index 1. Reading and
        /// removing it under TaskMux keeps two workers from taking the same entry, and an empty
        /// queue yields "". WaitOne and ReleaseMutex run on the same thread, as a Mutex requires.
        /// </summary>
        private String geturl()
        {
            string url = "";
            TaskMux.WaitOne();
             if (allurls.Count >= 1)
                {
                    url = Conversions.ToString(allurls[1]);
                    allurls.Remove(1);
               
                }
             else 
             {
                 url = "";
             }
             TaskMux.ReleaseMutex();

             return url;
        }


        /// <summary>
        /// Aborts each thread that is still running and lowers xiancs once for it. A finished thread
        /// has already lowered it in getdapa. The count reaches zero, so Timer1_Tick can reset the
        /// buttons.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            int a;
            try
            {
                {
                    var loopTo = nn;
                    for (a = 1; a <= loopTo; a++)
                    {
                        if (allxc[a].IsAlive)
                        {
                            allxc[a].Abort();
                            System.Threading.Interlocked.Decrement(ref xiancs);
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                ex = null;
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// The designer sets no Interval, so the WinForms default of 100 ms applies. When no worker
        /// is counted, the timer turns itself off before showing the message, so the box appears
        /// only once.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            if ((xiancs <= 0))
            {
                Timer1.Enabled = false;
                Button3.Enabled = false;
                Button2.Enabled = true;
                Interaction.MsgBox("已经停止", MsgBoxStyle.OkOnly, "提示");
            }
        }

        /// <summary>
        /// Flips ListView1.Sorting on each click. From None or Descending it goes to Ascending, and
        /// from Ascending to Descending. bAscending receives whether the order was Ascending before
        /// the click.
        /// </summary>
        private void ListView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            {
                var withBlock = new ColumnSort(e.Column);
                withBlock.bAscending = (ListView1.Sorting ==System.Windows.Forms.SortOrder.Ascending);
                ListView1.Sorting = (withBlock.bAscending ? SortOrder.Descending : SortOrder.Ascending);
                // Assigning the sorter sorts the rows once with it. It is cleared right after, so
                // rows are not kept sorted while results arrive.
                ListView1.ListViewItemSorter = withBlock;
                ListView1.ListViewItemSorter = null;
            }
        }

        private void ListView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Appends one "url|DA|PA" line per row, in the current display order, to
        /// result\year-month-day.txt under the program folder. Month and day are not zero-padded.
        /// Because the file is appended, exporting twice on one day writes the rows twice.
        /// </summary>
        private void Button4_Click(object sender, EventArgs e)
        {
            var loopTo = checked(ListView1.Items.Count - 1);
            for (int i = 0; i <= loopTo; i++)
                outputfile(Application.StartupPath + "\\result\\", "" + Conversions.ToString(DateAndTime.Now.Year) + "-" + Conversions.ToString(DateAndTime.Now.Month) + "-" + Conversions.ToString(DateAndTime.Now.Day) + ".txt", ListView1.Items[i].SubItems[1].Text + "|" + ListView1.Items[i].SubItems[2].Text + "|" + ListView1.Items[i].SubItems[3].Text + "\r\n", true, System.Text.Encoding.GetEncoding("utf-8"));
            
            Interaction.MsgBox("导出成功", MsgBoxStyle.OkOnly, "提示");
        }
        public void outputfile(string filedir, string filename, string str, bool zhuijia, Encoding encoding)
        {
            // zhuijia chooses appending when true or overwriting when false. The folder is created
            // first when it is missing.
            if (!Directory.Exists(filedir)) Directory.CreateDirectory(filedir);
            My.MyProject.Computer.FileSystem.WriteAllText(filedir + filename, str, zhuijia, encoding);
        }
        /// <summary>
        ///  没用的函数
        /// </summary>

        private void Button5_Click(object sender, EventArgs e) 
        {
            // Posts a fixed check request to a fixed external checker page and shows the first
            // pair of linked table cells that the pattern finds.
            object htm = Module1.senddata("checkURL=https://moz.com/&submitter=Check", "http://websiteseochecker.com/domain-authority-checker/", "http://websiteseochecker.com/domain-authority-checker/");
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("<td align=\"center\"><a target=\"_blank\" href=\"https://moz.com/researchtools/ose/links[^>]*\">(?<nurl>[^\"]*)</a></td>[^>]*<td align=\"center\"><a target=\"_blank\" href=\"https://moz.com/researchtools/ose/links[^>]*\">(?<href>[^\"]*)</a></td>");
            MatchCollection matches = reg.Matches(Conversions.ToString(htm));
            string nurl = matches[0].Groups["nurl"].Value;
            string href ;
            href = matches[0].Groups["href"].Value;
            Interaction.MsgBox(nurl + "-" + href);
        }
     

    }
}
