using System.ComponentModel;
using System.Windows.Input;

namespace EvnoTec.Windows
{
    /// <summary>
    /// A list of items that carries a command.
    /// </summary>
    [PublicApi]
    public class RibbonCombo : RibbonList
    {
        // The command of this combo
        private ICommand mCommandHandler;

        /// <summary>
        /// Copies the properties of given source ribbon combo
        /// </summary>
        /// <param name="source">Source ribbon item</param>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            RibbonCombo combo = source as RibbonCombo;
            if (combo != null)
            {
                // Copies only when the source is also a RibbonCombo. The same ICommand instance is
                // then shared by both combos.
                CommandHandler = combo.CommandHandler;
            }
        }

        /// <summary>
        /// Gets or sets the command that this combo runs.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public ICommand CommandHandler
        {
            get { return mCommandHandler; }
            set
            {
                if (mCommandHandler != value)
                {
                    mCommandHandler = value;
                    // Reports the name defined on RibbonCommandItem, so listeners see
                    // "CommandHandler" for combos and command items alike.
                    NotifyPropertyChanged(RibbonCommandItem.CommandHandlerPropertyName);
                }
            }
        }
    }
}
