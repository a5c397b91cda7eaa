/*
 * Turns the list's ItemTapped event into a call of a bindable command. Attaching subscribes to the
 * event and detaching unsubscribes from it. Each tap passes the tapped row's data object as the
 * command parameter.
 */
using System.Windows.Input;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace TelriNor.Behaviors
{
    /// <summary>
    /// Runs Command with the tapped item of the list.
    /// </summary>
    public class SfListViewTapBehavior : Behavior<SfListView>
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SfListViewTapBehavior));

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        protected override void OnAttachedTo(SfListView bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.ItemTapped += OnItemTapped;
        }

        protected override void OnDetachingFrom(SfListView bindable)
        {
            // Unsubscribing before the base detach stops the list from calling back into a
            // behavior that is no longer attached.
            bindable.ItemTapped -= OnItemTapped;
            base.OnDetachingFrom(bindable);
        }

        void OnItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            // With no Command bound, taps are ignored. CanExecute is not consulted before Execute
            // runs.
            Command?.Execute(e.ItemData);
        }
    }
}
