namespace TerraActivator.Properties {
    /// <summary>
    ///   Trieda pre prehadavanie reťazcových zdrojov atď. s lokalizáciou.
    /// </summary>
    // Táto trieda bola automaticky vygenerovaná triedou StronglyTypedResourceBuilder
    // nástrojom StronglyTypedResourceBuilder s využitím programu ResGen alebo Visual Studio.
    // Ak chcete pridať alebo odobrať člena, upravte súbor .ResX a potom tento nástroj spustite znova.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        ///   Vráti vrátené rukoväte ResourceManager, ktorý používa táto trieda.
        ///</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TerraActivator.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Prepíše vlastnosť CurrentUICulture aktuálneho vlákna pre všetky
        ///   vyhľadania prostriedkov s využitím tejto silnej triedy.
        ///</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}
