#pragma warning disable 1591

namespace ExcelDSP {
    
    
    /// <summary>
    /// ThisWorkbook
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
    internal sealed class Globals {
        
        private static WienerFilter _WienerFilter;
        private static Butterworth _Butterworth;
        private static FIRfilter _FIRfilter;
        private static AM _AM;
        private static Singer _Singer;
        private static IIRresonator _IIRresonator;
        
        private static Introduction _Introduction;
        
        private static ThisWorkbook _ThisWorkbook;
        
        private static global::Microsoft.Office.Tools.Excel.Factory _factory;
        
        private static ThisRibbonCollection _ThisRibbonCollection;
        
        private Globals() {
        }

        internal static WienerFilter WienerFilter {
            get {
                return Globals._WienerFilter;
            }
            set {
                if ((Globals._WienerFilter == null)) {
                    Globals._WienerFilter = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static Butterworth Butterworth {
            get {
                return Globals._Butterworth;
            }
            set {
                if ((Globals._Butterworth == null)) {
                    Globals._Butterworth = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static FIRfilter FIRfilter {
            get {
                return Globals._FIRfilter;
            }
            set {
                if ((Globals._FIRfilter == null)) {
                    Globals._FIRfilter = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static AM AM {
            get {
                return Globals._AM;
            }
            set {
                if ((Globals._AM == null)) {
                    Globals._AM = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static Singer Singer {
            get {
                return Globals._Singer;
            }
            set {
                if ((Globals._Singer == null)) {
                    Globals._Singer = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static IIRresonator IIRresonator {
            get {
                return Globals._IIRresonator;
            }
            set {
                if ((Globals._IIRresonator == null)) {
                    Globals._IIRresonator = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }

        internal static ThisWorkbook ThisWorkbook {
            get {
                return Globals._ThisWorkbook;
            }
            set {
                if ((Globals._ThisWorkbook == null)) {
                    Globals._ThisWorkbook = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static global::Microsoft.Office.Tools.Excel.Factory Factory {
            get {
                return Globals._factory;
            }
            set {
                if ((Globals._factory == null)) {
                    Globals._factory = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static ThisRibbonCollection Ribbons {
            get {
                if ((Globals._ThisRibbonCollection == null)) {
                    Globals._ThisRibbonCollection = new ThisRibbonCollection(Globals._factory.GetRibbonFactory());
                }
                return Globals._ThisRibbonCollection;
            }
        }
        
        internal static Introduction Introduction {
            get {
                return Globals._Introduction;
            }
            set {
                if ((Globals._Introduction == null)) {
                    Globals._Introduction = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }
    }
}

#pragma warning restore 1591
