using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Excel.Controls;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace ExcelDSP
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [StartupObject(5)]
    public sealed partial class IIRresonator : WorksheetBase
    {
        internal Microsoft.Office.Tools.Excel.Chart Chart_1;
        internal Microsoft.Office.Tools.Excel.Chart Chart_2;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonFilterDesign;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonAppliSin;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonPlaySrc;
        internal Microsoft.Office.Tools.Excel.Controls.Label labelPleaseWait;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonPlayFilt;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonInitialize;

        public IIRresonator(Microsoft.Office.Tools.Excel.Factory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "Sheet8", "Sheet8")
        {
        }

        private void InternalStartup()
        {
            this.buttonInitialize.Click += new EventHandler(this.buttonInitialize_Click);
            this.buttonFilterDesign.Click += new EventHandler(this.buttonFilterDesign_Click);
            this.buttonAppliSin.Click += new EventHandler(this.buttonAppliSin_Click);
            this.buttonPlaySrc.Click += new EventHandler(this.buttonPlaySrc_Click);
            this.buttonPlayFilt.Click += new EventHandler(this.buttonPlayFilt_Click);
            this.Change += new DocEvents_ChangeEventHandler(this.IIRresonator_Change);
            this.ActivateEvent += new DocEvents_ActivateEventHandler(this.IIRresonator_ActivateEvent);
        }
        [DebuggerNonUserCode]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void Initialize()
        {
            base.Initialize();
            Globals.IIRresonator = this;
            System.Windows.Forms.Application.EnableVisualStyles();
            this.InitializeCachedData();
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
        }
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        protected override void FinishInitialization()
        {
            this.InternalStartup();
            this.OnStartup();
        }
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InitializeDataBindings()
        {
            this.BeginInitialization();
            this.BindToData();
            this.EndInitialization();
        }
        [DebuggerNonUserCode]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void InitializeCachedData()
        {
            if (this.DataHost == null)
                return;
            if (this.DataHost.IsCacheInitialized)
                this.DataHost.FillCachedData((object)this);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        private void InitializeData()
        {
        }
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        private void BindToData()
        {
        }

        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        private void StartCaching(string MemberName)
        {
            this.DataHost.StartCaching((object)this, MemberName);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DebuggerNonUserCode]
        private void StopCaching(string MemberName)
        {
            this.DataHost.StopCaching((object)this, MemberName);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DebuggerNonUserCode]
        private bool IsCached(string MemberName)
        {
            return this.DataHost.IsCached((object)this, MemberName);
        }
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void BeginInitialization()
        {
            this.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chart_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chart_2)).BeginInit();
        }
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void EndInitialization()
        {
            ((System.ComponentModel.ISupportInitialize)(this.Chart_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chart_1)).EndInit();
            this.EndInit();
        }
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        private void InitializeControls()
        {
            this.Chart_1 = Globals.Factory.CreateChart((System.IServiceProvider)null, (IHostItemProvider)null, "Sheet8:Chart 1", "Chart_1", (object)this);
            this.Chart_2 = Globals.Factory.CreateChart((System.IServiceProvider)null, (IHostItemProvider)null, "Sheet8:Chart 2", "Chart_2", (object)this);
            this.buttonFilterDesign = new Microsoft.Office.Tools.Excel.Controls.Button((Microsoft.Office.Tools.Excel.Factory)Globals.Factory, this.ItemProvider, this.HostContext, "1852631A31E6A0141E519426120B1E3C0B96D1", "1852631A31E6A0141E519426120B1E3C0B96D1", (object)this, "buttonFilterDesign");
            this.buttonAppliSin = new Microsoft.Office.Tools.Excel.Controls.Button((Microsoft.Office.Tools.Excel.Factory)Globals.Factory, this.ItemProvider, this.HostContext, "2D4E6A73828BD6245DB28EEB2841970A7BB0B2", "2D4E6A73828BD6245DB28EEB2841970A7BB0B2", (object)this, "buttonAppliSin");
            this.buttonPlaySrc = new Microsoft.Office.Tools.Excel.Controls.Button((Microsoft.Office.Tools.Excel.Factory)Globals.Factory, this.ItemProvider, this.HostContext, "39CC189C2331E93498D39A823F7246A4000433", "39CC189C2331E93498D39A823F7246A4000433", (object)this, "buttonPlaySrc");
            this.labelPleaseWait = new Microsoft.Office.Tools.Excel.Controls.Label((Microsoft.Office.Tools.Excel.Factory)Globals.Factory, this.ItemProvider, this.HostContext, "5DF6ACC0856C9E5460F5AAC35B41404BB8EC75", "5DF6ACC0856C9E5460F5AAC35B41404BB8EC75", (object)this, "labelPleaseWait");
            this.buttonPlayFilt = new Microsoft.Office.Tools.Excel.Controls.Button((Microsoft.Office.Tools.Excel.Factory)Globals.Factory, this.ItemProvider, this.HostContext, "9A83E83629CD3B9466A9B67D9A4592DCEF3AD9", "9A83E83629CD3B9466A9B67D9A4592DCEF3AD9", (object)this, "buttonPlayFilt");
            this.buttonInitialize = new Microsoft.Office.Tools.Excel.Controls.Button((Microsoft.Office.Tools.Excel.Factory)Globals.Factory, this.ItemProvider, this.HostContext, "1D7739F781AD2A147CC1B2801922E5FF6192D1", "1D7739F781AD2A147CC1B2801922E5FF6192D1", (object)this, "buttonInitialize");
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        private void InitializeComponents()
        {
            this.buttonFilterDesign.BackColor = SystemColors.Control;
            this.buttonFilterDesign.Font = new System.Drawing.Font("MS UI Gothic", 12f);
            this.buttonFilterDesign.ForeColor = SystemColors.ControlText;
            this.buttonFilterDesign.Name = "buttonFilterDesign";
            this.buttonFilterDesign.Text = "フィルタの設計と\r\n周波数特性の描画";
            this.buttonFilterDesign.UseVisualStyleBackColor = false;

            this.buttonAppliSin.BackColor = SystemColors.Control;
            this.buttonAppliSin.Enabled = false;
            this.buttonAppliSin.Font = new System.Drawing.Font("MS UI Gothic", 11.25f);
            this.buttonAppliSin.ForeColor = SystemColors.ControlText;
            this.buttonAppliSin.Name = "buttonAppliSin";
            this.buttonAppliSin.Text = "正弦波のフィルタリング";
            this.buttonAppliSin.UseVisualStyleBackColor = false;

            this.buttonPlaySrc.BackColor = SystemColors.Control;
            this.buttonPlaySrc.Font = new System.Drawing.Font("MS UI Gothic", 12f);
            this.buttonPlaySrc.ForeColor = SystemColors.ControlText;
            this.buttonPlaySrc.Name = "buttonPlaySrc";
            this.buttonPlaySrc.Text = "元の音を\r\n聴いてみる";
            this.buttonPlaySrc.UseVisualStyleBackColor = false;

            this.labelPleaseWait.BackColor = SystemColors.MenuHighlight;
            this.labelPleaseWait.Font = new System.Drawing.Font("Microsoft Sans Serif", 20f);
            this.labelPleaseWait.ForeColor = Color.Yellow;
            this.labelPleaseWait.Name = "labelPleaseWait";
            this.labelPleaseWait.Text = "処理中です。\r\nしばらくお待ちください。";
            this.labelPleaseWait.TextAlign = ContentAlignment.MiddleCenter;
            this.labelPleaseWait.Visible = false;

            this.buttonPlayFilt.BackColor = SystemColors.Control;
            this.buttonPlayFilt.Enabled = false;
            this.buttonPlayFilt.Font = new System.Drawing.Font("MS UI Gothic", 12f);
            this.buttonPlayFilt.ForeColor = SystemColors.ControlText;
            this.buttonPlayFilt.Name = "buttonPlayFilt";
            this.buttonPlayFilt.Text = "フィルタ後の\r\n音を聴いてみる";
            this.buttonPlayFilt.UseVisualStyleBackColor = false;

            this.buttonInitialize.BackColor = SystemColors.Control;
            this.buttonInitialize.ForeColor = SystemColors.ControlText;
            this.buttonInitialize.Name = "buttonInitialize";
            this.buttonInitialize.Text = "シートの初期化";
            this.buttonInitialize.UseVisualStyleBackColor = false;

            this.Chart_1.DefaultDataSourceUpdateMode = DataSourceUpdateMode.Never;
            this.Chart_2.DefaultDataSourceUpdateMode = DataSourceUpdateMode.Never;
            this.buttonFilterDesign.BindingContext = this.BindingContext;
            this.buttonAppliSin.BindingContext = this.BindingContext;
            this.buttonPlaySrc.BindingContext = this.BindingContext;
            this.labelPleaseWait.BindingContext = this.BindingContext;
            this.buttonPlayFilt.BindingContext = this.BindingContext;
            this.buttonInitialize.BindingContext = this.BindingContext;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DebuggerNonUserCode]
        private bool NeedsFill(string MemberName)
        {
            return this.DataHost.NeedsFill((object)this, MemberName);
        }
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void OnShutdown()
        {
            this.Chart_2.Dispose();
            this.Chart_1.Dispose();
            base.OnShutdown();
        }
    }
}
