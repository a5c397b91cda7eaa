/*
 * Builds in code the row template for a list of notifications. Each row is a card with a bound
 * title and body, three rows of icon-and-value details and up to three action buttons, followed by
 * a thin black separator. LoadDataTemplate assembles the card from CreateDetailsGrid and
 * CreateDetailItem. CreateActionButton binds each button to a command on the page's view model,
 * reached through listView, and passes the row's own item as the parameter. InitializeComponent
 * must run before the template is assigned, because listView comes from the XAML.
 */
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TelriNor.ViewModels.Forms;
using TelriNor.Helpers;
using TelriNor.Models;

namespace TelriNor.Views.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationPage : ContentPage
    {
        #region Constructor

        public NotificationPage()
        {
            InitializeComponent();
            // The DataTemplate calls LoadDataTemplate each time it creates a row, so every row
            // gets its own control tree. Only the static colors are shared between rows.
            listView.ItemTemplate = new DataTemplate(LoadDataTemplate);
        }
        #endregion

		static readonly Color HeaderTextColor = Color.FromRgb(71, 71, 71);
		static readonly Color IconColor = Color.FromRgb(0, 191, 255);
		static readonly Color CallClientColor = Color.FromRgb(33, 150, 243);

		object LoadDataTemplate()
		{
			var root = new Grid
			{
				Margin = new Thickness(0),
				ColumnSpacing = 0,
				RowSpacing = 0
			};
			// The star row takes the card and the 1-unit row holds the separator, so the separator
			// sits under each card.
			root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });

			var content = new Grid
			{
				Padding = new Thickness(10),
				RowSpacing = 0
			};
			Grid.SetRow(content, 0);
			// Row heights are auto for the title, 20 for the body, 30 for each of the three detail
			// grids and 50 for the buttons. The row numbers 2, 3, 4 and 5 used below must match
			// these indexes.
			content.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			content.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
			content.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			content.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			content.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			content.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });

			var title = new Label
			{
				FontAttributes = FontAttributes.Bold,
				FontSize = 16,
				TextColor = HeaderTextColor,
				HorizontalOptions = LayoutOptions.Center
			};
			Grid.SetRow(title, 0);
			title.SetBinding(Label.TextProperty, "Title");
			content.Children.Add(title);

			var body = new Label
			{
				FontSize = 14,
				TextColor = HeaderTextColor,
				HorizontalOptions = LayoutOptions.Center
			};
			Grid.SetRow(body, 1);
			body.SetBinding(Label.TextProperty, "Body");
			content.Children.Add(body);

			// The column count given to CreateDetailsGrid must cover the item columns placed in
			// it. Here that is columns 0 and 1 out of 2, and later 0 to 2 out of 3. Passing true
			// for padded indents every item after the first by 15.
			var consigneeGrid = CreateDetailsGrid(2, 2);
			consigneeGrid.Children.Add(CreateDetailItem(0, false, "\uE808", "ConsigneeName", 14));
			consigneeGrid.Children.Add(CreateDetailItem(1, true, "\uE811", "ConsigneePhone", 12));
			content.Children.Add(consigneeGrid);

			var shipmentGrid = CreateDetailsGrid(3, 2);
			shipmentGrid.Children.Add(CreateDetailItem(0, false, "\uE812", "AWB", 14));
			shipmentGrid.Children.Add(CreateDetailItem(1, true, "\uE807", "StatusName", 12));
			content.Children.Add(shipmentGrid);

			var paymentGrid = CreateDetailsGrid(4, 3);
			paymentGrid.Children.Add(CreateDetailItem(0, false, "\uE816", "COD", 14));
			var reasonItem = CreateDetailItem(1, true, "\uE818", "ReasonName", 12);
			// Like the text bindings, IsVisible resolves against the row's item, so each row can
			// hide its reason or recipient on its own.
			reasonItem.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleReason");
			paymentGrid.Children.Add(reasonItem);
			var recipientItem = CreateDetailItem(2, true, "\uE817", "RecipientName", 12);
			recipientItem.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleRecipient");
			paymentGrid.Children.Add(recipientItem);
			content.Children.Add(paymentGrid);

			var buttonsGrid = new Grid { Padding = new Thickness(0, 15, 0, 0) };
			Grid.SetRow(buttonsGrid, 5);
			buttonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

			var btnCallClient = CreateActionButton("btnCallClient", 0, CallClientColor, "BindingContext.CallClientCommand", LayoutOptions.Start, 105, "NotificationPage_CallClient");
			buttonsGrid.Children.Add(btnCallClient);

			var btnDismiss = CreateActionButton("btnDismiss", 1, Color.SeaGreen, "BindingContext.DismissCommand", LayoutOptions.Center, 80, "NotificationPage_Dismiss");
			buttonsGrid.Children.Add(btnDismiss);

			var btnCallRunner = CreateActionButton("btnCallRunner", 2, Color.Chocolate, "BindingContext.CallRunnerCommand", LayoutOptions.End, 105, "NotificationPage_CallRunner");
			// CanCallRunner is read from the row item, so the runner button can be hidden on some
			// rows and shown on others.
			btnCallRunner.SetBinding(VisualElement.IsVisibleProperty, "CanCallRunner");
			buttonsGrid.Children.Add(btnCallRunner);

			content.Children.Add(buttonsGrid);
			root.Children.Add(content);

			var separator = new BoxView
			{
				BackgroundColor = Color.Black,
				HeightRequest = 1
			};
			Grid.SetRow(separator, 1);
			root.Children.Add(separator);

			return root;
		}

		static Grid CreateDetailsGrid(int row, int columns)
		{
			// The 15-unit top padding separates stacked detail rows. Auto columns size to their
			// content instead of sharing the width.
			var grid = new Grid { Padding = new Thickness(0, 15, 0, 0) };
			Grid.SetRow(grid, row);
			for (int i = 0; i < columns; i++)
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			return grid;
		}

		static StackLayout CreateDetailItem(int column, bool padded, string icon, string path, double fontSize)
		{
			var item = new StackLayout { Orientation = StackOrientation.Horizontal };
			if (padded)
				item.Padding = new Thickness(15, 0, 0, 0);
			Grid.SetColumn(item, column);

			var iconLabel = new Label
			{
				HeightRequest = 14,
				WidthRequest = 14,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				Text = icon,
				FontSize = 14,
				TextColor = IconColor
			};
			// SetDynamicResource looks up the font key in the resource dictionaries, so the glyph
			// picks up the icon font even though the label was built in code.
			iconLabel.SetDynamicResource(Label.FontFamilyProperty, "Dispatch2ClientsFont");
			var iconHolder = new Grid
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			iconHolder.Children.Add(iconLabel);
			item.Children.Add(iconHolder);

			var valueLabel = new Label
			{
				FontSize = fontSize,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				TextColor = Color.Black
			};
			valueLabel.SetBinding(Label.TextProperty, path);
			var valueHolder = new Grid
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			valueHolder.Children.Add(valueLabel);
			item.Children.Add(valueHolder);

			return item;
		}

		/// <summary>
		/// This method is an instance method because its command binding needs the page's listView.
		/// </summary>
		Button CreateActionButton(string name, int column, Color background, string commandPath, LayoutOptions horizontalOptions, double width, string textKey)
		{
			var button = new Button
			{
				StyleId = name,
				Margin = new Thickness(-3, 0, 0, 0),
				BackgroundColor = background,
				FontSize = 12,
				FontAttributes = FontAttributes.Bold,
				HeightRequest = 40,
				WidthRequest = width,
				HorizontalOptions = horizontalOptions,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Text = Translate(textKey),
				TextColor = Color.White
			};
			Grid.SetColumn(button, column);
			// Using listView as the source makes the path resolve on the page's view model, not on
			// the cell's item.
			button.SetBinding(Button.CommandProperty, new Binding(commandPath, source: listView));
			// The path "." binds the parameter to the row's item itself, so the command receives
			// the notification whose button was tapped.
			button.SetBinding(Button.CommandParameterProperty, ".");
			return button;
		}

		static string Translate(string key)
		{
			// ProvideValue is called directly with no service provider, and its result is cast to
			// string to use as the button caption.
			return (string)new TranslateExtension { Text = key }.ProvideValue(null);
		}
    }
}
