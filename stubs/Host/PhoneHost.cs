// Stand-in for the phone that runs the app: starts it as the platform does, shows the current screen as
// text and turns the commands of the start program (type, tap, pick, swipe, back, push, token) into the
// touches and events that the device would give the app.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Plugin.FirebasePushNotification;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.ProgressBar;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TelriNor.Host
{
    public sealed class PhoneHost
    {
        readonly ApiServer.ApiServer server;

        public PhoneHost(ApiServer.ApiServer server)
        {
            this.server = server;
        }

        /// <summary>What the host has printed besides the screens: toasts and dialled numbers.</summary>
        public List<string> Events { get; } = new List<string>();

        public event Action<string> EventShown;

        public App App { get; private set; }

        /// <summary>Starts the app as the phone does: platform first, the client-list address saved as the
        /// RepoClientUrl property, then the App, and returns the first screen.</summary>
        public string Start()
        {
            HostPlatform.Init();
            HostPlatform.SaveProperty("RepoClientUrl", server.ClientListUrl);
            VisualElementExtension.ToastShown += text => Show("toast: " + text);
            PhoneDialer.Dialed += number => Show("dial: " + number);
            HostPlatform.RunOnMainThread(() => App = new App());
            return Settle();
        }

        public void Stop()
        {
            HostPlatform.RunOnMainThread(HostPlatform.SaveProperties);
        }

        void Show(string line)
        {
            Events.Add(line);
            EventShown?.Invoke(line);
        }

        /// <summary>Runs one command and returns the screen once the app has settled.</summary>
        public string Run(string command)
        {
            var parts = command.Trim().Split(new[] { ' ' }, 2);
            var rest = parts.Length > 1 ? parts[1] : "";
            HostPlatform.RunOnMainThread(() =>
            {
                switch (parts[0])
                {
                    case "type":
                        var typed = rest.Split(new[] { ' ' }, 2);
                        var input = (InputView)Find(typed[0], e => e is InputView);
                        // Text is set in one step, so the app gets a single TextChanged and no
                        // Focused or Unfocused event, whereas typing on a device focuses the entry
                        // first and raises TextChanged as each key is typed.
                        input.Text = typed.Length > 1 ? typed[1] : "";
                        break;
                    case "tap":
                        Tap(Find(rest, e => true));
                        break;
                    case "pick":
                        var picked = rest.Split(' ');
                        ((SfComboBox)Find(picked[0], e => e is SfComboBox)).SelectedIndex = int.Parse(picked[1]);
                        break;
                    case "swipe":
                        var swiped = rest.Split(' ');
                        var rows = Visible(Find(swiped[0], e => true)).Where(e => e is View v && v.GestureRecognizers.OfType<SwipeGestureRecognizer>().Any()).ToList();
                        var row = (View)rows[int.Parse(swiped[1]) - 1];
                        // Every swipe recognizer on the row gets SwipeDirection.Right whatever its
                        // own Direction is, whereas on a device Xamarin.Forms raises Swiped only
                        // on a recognizer whose Direction matches the detected swipe.
                        foreach (var swipe in row.GestureRecognizers.OfType<SwipeGestureRecognizer>().ToList())
                            swipe.SendSwiped(row, SwipeDirection.Right);
                        break;
                    case "back":
                        // Only the top modal page is popped, and the page's OnBackButtonPressed is
                        // never called; the Android back key first offers the press to
                        // OnBackButtonPressed, which by default also pops pushed navigation pages
                        // and otherwise lets the app leave the foreground.
                        if (Application.Current.MainPage.Navigation.ModalStack.Count > 0)
                            Application.Current.MainPage.Navigation.PopModalAsync();
                        break;
                    case "push":
                        var message = rest.Split(new[] { '|' }, 2);
                        CrossFirebasePushNotification.Current.DeliverMessage(new Dictionary<string, object> { ["title"] = message[0], ["body"] = message.Length > 1 ? message[1] : "" });
                        break;
                    case "token":
                        CrossFirebasePushNotification.Current.DeliverToken(rest);
                        break;
                    default:
                        throw new ArgumentException("unknown command: " + parts[0]);
                }
            });
            return Settle();
        }

        string Settle()
        {
            HostPlatform.Settle();
            return Screen();
        }

        public Page CurrentPage
        {
            get
            {
                var main = Application.Current.MainPage;
                return main.Navigation.ModalStack.Count > 0 ? main.Navigation.ModalStack.Last() : main;
            }
        }

        /// <summary>The screen as text: the page class, then one line per visible element.</summary>
        public string Screen()
        {
            var page = CurrentPage;
            var names = FieldNames(page);
            var text = new StringBuilder("== " + page.GetType().Name + "\n");
            Print(page, names, text, true);
            return text.ToString();
        }

        static void Print(Element element, Dictionary<Element, string> names, StringBuilder text, bool labels)
        {
            foreach (var child in Children(element))
            {
                if (child is VisualElement visual && !visual.IsVisible)
                    continue;
                var name = NameOf(child, names);
                switch (child)
                {
                    case Label label:
                        var shown = label.FormattedText != null ? label.FormattedText.ToString() : label.Text;
                        if (labels && !string.IsNullOrWhiteSpace(shown))
                            text.Append("label").Append(name).Append(": ").Append(Shown(shown).Replace("\n", " / ")).Append('\n');
                        continue;
                    case InputView input:
                        text.Append("entry").Append(name).Append(": ").Append(input.Text).Append(" [").Append(input.Placeholder).Append("]\n");
                        continue;
                    case Button button:
                        text.Append("button").Append(name).Append(": ").Append(Shown(button.Text)).Append('\n');
                        continue;
                    case ImageButton imageButton:
                        text.Append("button").Append(name).Append(": ").Append(TextOf(imageButton)).Append('\n');
                        continue;
                    case SfButton sfButton:
                        text.Append("button").Append(name).Append(": ").Append(LabelTexts(sfButton, " ")).Append('\n');
                        continue;
                    case SfComboBox combo:
                        text.Append("combo").Append(name).Append(": ").Append(LabelTexts(combo, " ")).Append('\n');
                        continue;
                    case StepView step:
                        text.Append("step ").Append(step.Status).Append(": ").Append(string.Join(" / ", Visible(step).OfType<Label>().Select(l => Shown(l.FormattedText?.ToString() ?? l.Text)?.Replace("\n", " / ")))).Append('\n');
                        continue;
                    case DatePicker date:
                        text.Append("date").Append(name).Append(": ").Append(date.Date.ToString("yyyy-MM-dd")).Append('\n');
                        continue;
                    case TimePicker time:
                        text.Append("time").Append(name).Append(": ").Append(time.Time.ToString(@"hh\:mm")).Append('\n');
                        continue;
                    case Image image when image.Source is UriImageSource uri:
                        text.Append("image").Append(name).Append(": ").Append(uri.Uri).Append('\n');
                        continue;
                }
                var isRow = child is View row && row.GestureRecognizers.Any(g => g is TapGestureRecognizer || g is SwipeGestureRecognizer);
                if (isRow)
                    text.Append("row").Append(name).Append(": ").Append(LabelTexts(child, " | ")).Append('\n');
                Print(child, names, text, labels && !isRow);
            }
        }

        /// <summary>The texts of the visible labels inside an element, joined.</summary>
        static string LabelTexts(Element element, string separator) =>
            string.Join(separator, Visible(element).OfType<Label>().Select(l => Shown(l.Text)).Where(t => !string.IsNullOrEmpty(t)));

        static string NameOf(Element element, Dictionary<Element, string> names)
        {
            if (!string.IsNullOrEmpty(element.StyleId))
                return " " + element.StyleId;
            return names.TryGetValue(element, out var name) ? " " + name : "";
        }

        /// <summary>Names of the elements that a page keeps in fields (pages built in code have no x:Name).</summary>
        static Dictionary<Element, string> FieldNames(Page page)
        {
            var names = new Dictionary<Element, string>();
            foreach (var field in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (field.GetValue(page) is Element element && element != page && !names.ContainsKey(element))
                    names[element] = field.Name;
            return names;
        }

        static IEnumerable<Element> Children(Element element) => ((IElementController)element).LogicalChildren;

        static IEnumerable<Element> Visible(Element element)
        {
            foreach (var child in Children(element))
            {
                if (child is VisualElement visual && !visual.IsVisible)
                    continue;
                yield return child;
                foreach (var inner in Visible(child))
                    yield return inner;
            }
        }

        /// <summary>The first visible element whose name or text is the given one.</summary>
        Element Find(string nameOrText, Func<Element, bool> fits)
        {
            var page = CurrentPage;
            var names = FieldNames(page);
            var all = Visible(page).Where(fits).ToList();
            return all.FirstOrDefault(e => NameOf(e, names).Trim() == nameOrText)
                ?? all.FirstOrDefault(e => TextOf(e) == nameOrText)
                ?? throw new ArgumentException("nothing visible is named " + nameOrText);
        }

        static string TextOf(Element element) => element switch
        {
            Label label => Shown(label.Text),
            Button button => Shown(button.Text),
            InputView input => input.Placeholder,
            ImageButton image => (image.Source as FileImageSource)?.File,
            _ => null,
        };

        /// <summary>Text as printed: icon-font glyphs (private-use characters) as {U+XXXX}.</summary>
        static string Shown(string text) => text == null ? null
            : string.Concat(text.Trim().Select(c => c >= '\uE000' && c <= '\uF8FF' ? $"{{U+{(int)c:X4}}}" : c.ToString()));

        /// <summary>A touch goes to the element, or to the nearest one around it that takes taps.</summary>
        static void Tap(Element element)
        {
            for (var e = element; e != null; e = e.Parent)
            {
                if (e is Button || e is ImageButton)
                {
                    ((IButtonController)e).SendClicked();
                    return;
                }
                if (e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                {
                    // Each tap recognizer fires once whatever its NumberOfTapsRequired, so one tap
                    // here also triggers recognizers that would need a double tap on a device.
                    foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                        tap.SendTapped(view);
                    return;
                }
            }
            throw new ArgumentException("nothing there takes a tap");
        }
    }
}
