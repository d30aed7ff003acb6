using System.ComponentModel;
using System.Windows.Input;

namespace EvnoTec.Windows
{
    /// <summary>
    /// Represents a ribbon item that carries a command.
    /// </summary>
    [PublicApi]
    public class RibbonCommandItem : RibbonItem
    {
        #region Fields
        private ICommand mCommandHandler;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the command that this item runs.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public ICommand CommandHandler
        {
            get => mCommandHandler;
            set
            {
                // Reference comparison: assigning the same command again raises no notification.
                if (mCommandHandler == value) return;
                mCommandHandler = value;
                NotifyPropertyChanged(CommandHandlerPropertyName);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies the properties of given source ribbon item
        /// </summary>
        /// <param name="source">Source ribbon item</param>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            // A source that is not a RibbonCommandItem leaves CommandHandler unchanged. Otherwise
            // both items hold the same ICommand instance afterwards.
            if (source is RibbonCommandItem commandItem)
                CommandHandler = commandItem.CommandHandler;
        }

        /// <summary>
        /// This string is what PropertyChanged reports for CommandHandler. RibbonCombo reuses it as
        /// well.
        /// </summary>
        [PublicApi]
        public static readonly string CommandHandlerPropertyName = "CommandHandler";
        #endregion
    }
}
