// An example host program: it builds a ribbon and a quick access toolbar with EvnoTec.Windows and prints what happens.
using System;
using System.Windows.Input;
using EvnoTec.Windows;
using EvnoTec.Windows.ToolBars;

namespace RibbonExample
{
    /// <summary>
    /// A command that prints when it runs.
    /// </summary>
    internal class PrintCommand : ICommand
    {
        /// <summary>
        /// The name printed on each run, so the output tells which of the PrintCommand instances
        /// ran.
        /// </summary>
        private readonly string mName;

        public PrintCommand(string name) { mName = name; }

        /// <summary>
        /// The add and remove accessors drop every handler; since CanExecute always returns true,
        /// there is never a change to report.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        /// <summary>
        /// Main passes the item's Id as the parameter, so running the Copy command prints "command
        /// Copy runs for Copy".
        /// </summary>
        public void Execute(object parameter) => Console.WriteLine($"  command {mName} runs for {parameter}");
    }

    internal static class Program
    {
        /// <summary>
        /// Marks the main thread as a single-threaded apartment before any ribbon object is
        /// created.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // A ribbon with a tab and a panel whose source holds the items.
            var ribbon = new RibbonControl();
            var home = new RibbonTab { Id = "Home", Title = "Home" };
            var source = new RibbonPanelSource { Id = "Clipboard", Title = "Clipboard" };
            source.Items.Add(new RibbonButton { Id = "Paste", Text = "Paste", CommandHandler = new PrintCommand("Paste") });
            var bold = new RibbonToggleButton { Id = "Bold", Text = "Bold" };
            source.Items.Add(bold);
            var underline = new RibbonSplitButton { Id = "Underline", Text = "Underline" };
            underline.Items.Add(new RibbonButton { Id = "Single", Text = "Single underline" });
            underline.Items.Add(new RibbonButton { Id = "Double", Text = "Double underline" });
            source.Items.Add(underline);
            // Cut and Copy sit inside this row rather than directly in source.Items, and the later
            // FindItem call is pointed at Copy there.
            var row = new RibbonRowPanel();
            row.Items.Add(new RibbonButton { Id = "Cut", Text = "Cut" });
            row.Items.Add(new RibbonButton { Id = "Copy", Text = "Copy", CommandHandler = new PrintCommand("Copy") });
            source.Items.Add(row);
            home.Panels.Add(new RibbonPanel { Source = source });
            ribbon.Tabs.Add(home);
            // source.Items.Count is four (Paste, Bold, Underline and the row), because Cut and
            // Copy were added to the row, not to the source.
            Console.WriteLine($"Built tab {home.Id} with {source.Items.Count} items; {underline.Id} shows {underline.Current.Text}");

            home.IsActive = true;
            Console.WriteLine($"Active tab: {ribbon.ActiveTab.Id}");
            // The result is cast to RibbonButton because Copy was added as one, and it is used
            // without a null check.
            var found = (RibbonButton)ribbon.FindItem("Copy", false);
            Console.WriteLine($"FindItem(\"Copy\") found {found.Text}");
            found.CommandHandler.Execute(found.Id);

            // Flips the toggle's state from code rather than through a click.
            bold.CheckState = !bold.CheckState;
            Console.WriteLine($"Toggled {bold.Text}: CheckState {bold.CheckState}");

            // A contextual tab, hidden until it is shown.
            var picture = new RibbonTab { Id = "PictureFormat", Title = "Picture Format", IsContextualTab = true, IsVisible = false };
            ribbon.Tabs.Add(picture);
            ribbon.ShowContextualTab(picture, false, true);
            // Printing the active tab after showing and again after hiding makes the effect of
            // each call visible in the output.
            Console.WriteLine($"Showed {picture.Id}: active tab {ribbon.ActiveTab.Id}");
            ribbon.HideContextualTab(picture);
            Console.WriteLine($"Hid {picture.Id}: active tab {ribbon.ActiveTab.Id}");

            // The quick access toolbar: a command for Save, Redo hidden, the state carried to another toolbar.
            var qat = new QuickAccessToolBarSource();
            // Save gets a PrintCommand, and the next line looks the item back up, casting it to
            // RibbonCommandItem to reach its CommandHandler.
            qat.SetStandardCommand(QuickAccessStandardCommands.Save, new PrintCommand("Save"));
            var save = (RibbonCommandItem)qat.FindStandardCommand(QuickAccessStandardCommands.Save);
            save.CommandHandler.Execute(save.Id);
            // Redo is hidden before saving, so the saved string carries a visibility that differs
            // from a fresh toolbar.
            qat.FindStandardCommand(QuickAccessStandardCommands.Redo).IsVisible = false;
            string state = qat.SaveState();
            Console.WriteLine("Saved quick access toolbar state:" + Environment.NewLine + state);
            // The second toolbar is new, so any state it shows after LoadState comes from the
            // saved string.
            var other = new QuickAccessToolBarSource();
            other.LoadState(state);
            Console.WriteLine("Loaded into another quick access toolbar:");
            foreach (RibbonItem item in other.StandardCommands)
                Console.WriteLine($"  {item.Text}: visible {item.IsVisible}");
        }
    }
}
