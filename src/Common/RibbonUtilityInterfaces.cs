namespace EvnoTec.Windows
{
    using System.Windows;
    using System.Windows.Input;
    
    /*** Below interfaces are internal to the Ribbon and cannot be used outside of the Ribbon.***/
    [PrivateUseOnly]
    public interface IRibbonPopup
    {
        void OnClosed(System.EventArgs e);
        void OnOpened(System.EventArgs e);
    }

    internal interface IResizableWidget
    {
        double ResizableBoxWidth { get; }
    }

    internal enum RibbonItemEnumeratorOption
    {
        None,
        MainPanelItems,
        SlideOutPanelItems,
    }

     internal interface ICommandTarget
    {
        void OnPreviewExecute(object param);

        ICommand CommandHandlerInternal { get; }
    }
}
