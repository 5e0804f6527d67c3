using System.Windows.Forms;
using Terra.Managment;

namespace TerraActivator.Control
{
    /// <summary>
    /// Základ každého panelu sprievodcu aktiváciou.
    /// </summary>
    public class LicenseBase : UserControl
    {
        protected AFormResult _result;
        private ActivateProces _activate;

        public AFormResult Result
        {
            get { return _result; }
        }

        /// <summary>
        /// Priradenie spustí Initialize, lebo sprievodca číta Result hneď potom.
        /// </summary>
        public ActivateProces Activate
        {
            get { return _activate; }
            set
            {
                _activate = value;
                Initialize();
            }
        }

        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Beží vo vlákne BackgroundWorkera, ak má panel RunAsync.
        /// </summary>
        public virtual void Start()
        {
        }

        public virtual void Completed()
        {
        }

        public virtual void Cancel()
        {
        }

        public virtual bool IsValidate()
        {
            return true;
        }
    }
}
