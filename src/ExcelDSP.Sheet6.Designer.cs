using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelDSP
{
    public sealed partial class AM
    {
        internal Microsoft.Office.Tools.Excel.Chart Chart_SignalDSB;
        internal Microsoft.Office.Tools.Excel.Chart Chart_SpectrumDSB;
        internal Microsoft.Office.Tools.Excel.Chart Chart_DemodDSB;
        internal Microsoft.Office.Tools.Excel.Chart Chart_SignalSSB;
        internal Microsoft.Office.Tools.Excel.Chart Chart_SpecSSB;
        internal Microsoft.Office.Tools.Excel.Chart Chart_DemodSSB;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonAnalDSB;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonDemDSB;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonModDSB;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonPlaySrc;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonPlayDemDSB;
        internal Microsoft.Office.Tools.Excel.Controls.Label labelPleaseWait;
        internal Microsoft.Office.Tools.Excel.Controls.Label labelDSB;
        internal Microsoft.Office.Tools.Excel.Controls.Label labelSSB;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonModSSB;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonAnalSSB;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonDemSSB;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonPlayDemSSB;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonLoadDefaultSrc;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonGenSrc;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonLoadFileSrc;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonInitialize;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonDemDSB2;
        internal Microsoft.Office.Tools.Excel.Controls.Button buttonDemSSB2;

        public AM(global::Microsoft.Office.Tools.Excel.Factory factory, global::System.IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "Sheet6", "Sheet6")
        {
        }

        private void InternalStartup()
        {
            this.buttonInitialize.Click += new EventHandler(this.buttonInitialize_Click);
            this.buttonGenSrc.Click += new EventHandler(this.buttonGenSrc_Click);
            this.buttonLoadDefaultSrc.Click += new EventHandler(this.buttonLoadDefaultSrc_Click);
            this.buttonLoadFileSrc.Click += new EventHandler(this.buttonLoadFileSrc_Click);
            this.buttonPlaySrc.Click += new EventHandler(this.buttonPlaySrc_Click);
            this.buttonModDSB.Click += new EventHandler(this.buttonModDSB_Click);
            this.buttonModSSB.Click += new EventHandler(this.buttonModSSB_Click);
            this.buttonAnalDSB.Click += new EventHandler(this.buttonAnalDSB_Click);
            this.buttonAnalSSB.Click += new EventHandler(this.buttonAnalSSB_Click);
            this.buttonDemDSB.Click += new EventHandler(this.buttonDemDSB_Click);
            this.buttonDemDSB2.Click += new EventHandler(this.buttonDemDSB2_Click);
            this.buttonDemSSB.Click += new EventHandler(this.buttonDemSSB_Click);
            this.buttonDemSSB2.Click += new EventHandler(this.buttonDemSSB2_Click);
            this.buttonPlayDemDSB.Click += new EventHandler(this.buttonPlayDemDSB_Click);
            this.buttonPlayDemSSB.Click += new EventHandler(this.buttonPlayDemSSB_Click);
            this.Change += new Excel.DocEvents_ChangeEventHandler(this.Sheet_AM_Change);
            this.ActivateEvent += new Excel.DocEvents_ActivateEventHandler(this.AM_ActivateEvent);
        }
    }
}
