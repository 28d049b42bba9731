// Stand-in for the host: the VSTO runtime's host items, controls, charts and ribbon, with only the
// members that ExcelDSP calls. Each sheet's cells are an in-memory ClosedXML worksheet.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ClosedXML.Excel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using XlInterop = Microsoft.Office.Interop.Excel;

namespace Microsoft.Office.Tools
{
    /// <summary>What a workbook and a worksheet share: the steps the host runs to start and end them.</summary>
    public abstract class HostItemBase
    {
        protected HostItemBase(Microsoft.Office.Tools.Excel.Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            HostContext = serviceProvider;
            ItemProvider = serviceProvider as IHostItemProvider;
        }

        public IServiceProvider HostContext { get; }
        public IHostItemProvider ItemProvider { get; }
        public CachedDataHost DataHost { get; } = new CachedDataHost();
        public System.Windows.Forms.BindingContext BindingContext { get; } = new System.Windows.Forms.BindingContext();

        protected internal virtual void Initialize() { }
        protected internal virtual void InitializeDataBindings() { }
        protected internal virtual void FinishInitialization() { }
        protected internal virtual void OnStartup() { }
        protected internal virtual void OnShutdown() { }

        // Nothing is bound to data here, so the host has nothing to hold back between the two.
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Microsoft.Office.Tools.Excel
{
    public sealed class Factory
    {
        internal readonly XLWorkbook Book = new XLWorkbook();

        public Chart CreateChart(IServiceProvider serviceProvider, IHostItemProvider itemProvider, string primaryCookie, string identifier, object container)
        {
            return new Chart();
        }

        public Microsoft.Office.Tools.Ribbon.RibbonFactory GetRibbonFactory()
        {
            return new Microsoft.Office.Tools.Ribbon.RibbonFactory();
        }
    }

    public abstract class WorkbookBase : HostItemBase
    {
        protected WorkbookBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
            : base(factory, serviceProvider, primaryCookie, identifier)
        {
        }
    }

    public abstract class WorksheetBase : HostItemBase
    {
        internal readonly IXLWorksheet Sheet;

        protected WorksheetBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
            : base(factory, serviceProvider, primaryCookie, identifier)
        {
            Sheet = factory.Book.AddWorksheet(GetType().Name);
            Cells = new XlInterop.Range(Sheet, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber);
            Range = new SheetRanges(Sheet);
        }

        /// <summary>The buttons and labels created on this sheet, in the order they were created.</summary>
        public List<System.Windows.Forms.Control> Controls { get; } = new List<System.Windows.Forms.Control>();

        public XlInterop.Range Cells { get; }
        public SheetRanges Range { get; }

        public event XlInterop.DocEvents_ChangeEventHandler Change;
        public event XlInterop.DocEvents_ActivateEventHandler ActivateEvent;

        internal void RaiseChange(XlInterop.Range target) { Change?.Invoke(target); }
        internal void RaiseActivate() { ActivateEvent?.Invoke(); }
    }

    /// <summary>Range["A1"], Range["A1:B2"] or Range["A1", "B2"] on a sheet.</summary>
    public sealed class SheetRanges
    {
        private readonly IXLWorksheet sheet;

        internal SheetRanges(IXLWorksheet sheet) { this.sheet = sheet; }

        public XlInterop.Range this[object Cell1, object Cell2 = null]
        {
            get
            {
                var address = Cell2 is string last ? Cell1 + ":" + last : (string)Cell1;
                return new XlInterop.Range(sheet, sheet.Range(address).RangeAddress);
            }
        }
    }

    /// <summary>A chart placed on a sheet. It draws nothing: a renderer is not rebuilt here.</summary>
    public sealed class Chart : ISupportInitialize, IDisposable
    {
        internal Chart() { }

        public System.Windows.Forms.DataSourceUpdateMode DefaultDataSourceUpdateMode { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }
}

namespace Microsoft.Office.Tools.Excel.Controls
{
    /// <summary>A WinForms button that joins the sheet it is created on.</summary>
    public class Button : System.Windows.Forms.Button
    {
        public Button(Factory factory, IHostItemProvider hostItemProvider, IServiceProvider serviceProvider,
                      string primaryCookie, string identifier, object container, string name)
        {
            Name = name;
            ((WorksheetBase)container).Controls.Add(this);
        }
    }

    /// <summary>A WinForms label that joins the sheet it is created on.</summary>
    public class Label : System.Windows.Forms.Label
    {
        public Label(Factory factory, IHostItemProvider hostItemProvider, IServiceProvider serviceProvider,
                     string primaryCookie, string identifier, object container, string name)
        {
            Name = name;
            ((WorksheetBase)container).Controls.Add(this);
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public sealed class RibbonFactory
    {
    }

    public abstract class RibbonCollectionBase
    {
        protected RibbonCollectionBase(RibbonFactory factory) { }
    }
}

namespace Microsoft.Office.Core
{
    // Only gives the namespace that `using Office = Microsoft.Office.Core;` names; nothing in it is called.
    internal static class OfficeCore
    {
    }
}

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    /// <summary>Marks a host item the host creates at start, in the order of the number.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int order) { Order = order; }
        public int Order { get; }
    }

    public interface IHostItemProvider
    {
    }

    /// <summary>
    /// The members the sheets' generated code calls to cache data in the document. This workbook
    /// is made anew at every start, so it holds no cache to fill from.
    /// </summary>
    public sealed class CachedDataHost
    {
        private readonly HashSet<string> cached = new HashSet<string>();

        public bool IsCacheInitialized { get { return false; } }
        public void FillCachedData(object hostItem) { }
        public bool NeedsFill(object hostItem, string memberName) { return false; }
        public void StartCaching(object hostItem, string memberName) { cached.Add(memberName); }
        public void StopCaching(object hostItem, string memberName) { cached.Remove(memberName); }
        public bool IsCached(object hostItem, string memberName) { return cached.Contains(memberName); }
    }
}
