using System;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace ExcelDSP
{
    // The workbook's host item. The host creates it first, so the sheets find Globals.Factory set.
    [StartupObject(0)]
    [global::System.Security.Permissions.PermissionSetAttribute(global::System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public sealed partial class ThisWorkbook : WorkbookBase
    {
        public ThisWorkbook(Factory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "ThisWorkbook", "ThisWorkbook")
        {
            Globals.Factory = factory;
        }

        protected override void Initialize()
        {
            base.Initialize();
            Globals.ThisWorkbook = this;
        }
    }

    internal sealed partial class ThisRibbonCollection : RibbonCollectionBase
    {
        internal ThisRibbonCollection(RibbonFactory factory)
            : base(factory)
        {
        }
    }

    // Sheets of the workbook whose code is not part of this project; Globals names them.
    internal sealed class WienerFilter { }
    internal sealed class Butterworth { }
    internal sealed class FIRfilter { }
    internal sealed class Singer { }
    internal sealed class Introduction { }
}
