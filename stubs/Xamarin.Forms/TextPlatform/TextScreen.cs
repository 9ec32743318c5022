// Stand-in for Xamarin.Forms (not served here): the text platform — the renderer's stand-in. It shows the visible page
// and whatever lies on top as plain text lines, and takes the user's acts; each act runs on the MainLoop until idle.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.TextPlatform
{
    public sealed class TextScreen
    {
        // What acts go to: a blocking dialog, or a tree (page, popup, open flyout) with extra choices (tabs, flyout items).
        sealed class Layer
        {
            public Dialog Dialog;
            public Element Root;
            public List<Extra> Extras = new List<Extra>();
            public Extra Menu;
        }

        sealed class Extra
        {
            public string Text; public bool Current; public Action Act;
            public Extra(string text, bool current, Action act) { Text = text; Current = current; Act = act; }
        }

        static readonly Dictionary<PendingDialog, PageDialog> pageDialogs = new Dictionary<PendingDialog, PageDialog>();
        static readonly FieldInfo scopeNames = typeof(NameScope).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
            .FirstOrDefault(f => typeof(IEnumerable<KeyValuePair<string, object>>).IsAssignableFrom(f.FieldType));

        TextScreen(Application app) { Application = app; }

        public static TextScreen Current { get; private set; }
        public Application Application { get; }
        // The back key left the root page: Android would close the app.
        public bool Closed { get; private set; }

        // Routes Device's main-thread calls and timers to the MainLoop and shows DisplayAlert/ActionSheet. Idempotent.
        public static void Install()
        {
            if (Device.PlatformServices is LoopServices) return;
            Device.PlatformServices = new LoopServices(Device.PlatformServices);
            PendingDialogs.Changed += (s, e) => SyncPageDialogs();
        }

        // Shows an app already made and started (e.g. by the Android stand-in's activity, run inside MainLoop.Invoke).
        public static TextScreen Attach(Application app)
        {
            Install();
            return Current = new TextScreen(app ?? throw new ArgumentNullException(nameof(app)));
        }

        public static TextScreen Start(Application app) => Start(() => app);

        // Makes the app on the main loop (so its constructor's async work is tracked), starts it, waits until idle.
        // What an app started earlier still has pending (a countdown, an alert nobody answered) is not waited for.
        public static TextScreen Start(Func<Application> create)
        {
            Install();
            MainLoop.ForgetPending();
            MainLoop.Invoke(() => { var app = create(); Attach(app); app.SendStart(); });
            return Current;
        }

        public string Render()
        {
            string text = null;
            MainLoop.Invoke(() => text = Build());
            return text;
        }

        // Taps what shows the text (a button, a tappable label or span, a row, an image by its picture, or the tappable view
        // around it), else what has the x:Name; on a dialog, taps its button; also tabs and flyout items by title.
        public string Tap(string target) => Act(() =>
        {
            var layer = GetLayer();
            if (layer.Dialog != null)
            {
                if (!layer.Dialog.Buttons.Contains(target)) throw Refuse($"{layer.Dialog.Kind} \"{layer.Dialog.Title}\" is open: answer it first");
                layer.Dialog.Answer(target);
                return;
            }
            if (layer.Menu != null && target == MenuText) { layer.Menu.Act(); return; }
            var extra = layer.Extras.Where(x => x.Text == target).ToList();
            if (extra.Count == 1) { extra[0].Act(); return; }
            if (layer.Root != null && Browser.Follow(Visible(layer.Root).OfType<WebView>(), target)) return;
            // An image without a name is shown, and tapped, by its source.
            var hit = Resolve(layer, target, Tappable, e => TextOf(e) ?? (e as Image)?.Source?.ToString() ?? (e as ImageButton)?.Source?.ToString(), "tap");
            if (!IsEnabled(hit)) throw Refuse($"\"{target}\" is disabled");
            DoTap(hit);
        });

        // Types into an entry (by x:Name, placeholder, or the caption of a field that holds one entry) as a keyboard does:
        // focus, clear, then key by key into the focused entry (the app may move the focus on, as PIN boxes do).
        public string Type(string target, string text) => Act(() =>
        {
            var layer = GetLayer();
            var entry = (InputView)Resolve(layer, target, e => e is InputView, e => (e as InputView)?.Placeholder ?? (e as Label)?.Text, "type into");
            if (!entry.IsEnabled || entry.IsReadOnly) throw Refuse($"\"{target}\" does not take input");
            entry.Focus();
            // A control of several boxes named as a whole (a PIN entry) is cleared whole first, as the user does.
            var names = Names(Visible(layer.Root).ToList());
            var whole = Ancestors(entry.Parent).FirstOrDefault(a => names.TryGetValue(a, out var n) && string.Equals(n, target?.Trim(), StringComparison.OrdinalIgnoreCase));
            if (whole != null) foreach (var box in Visible(whole).OfType<InputView>()) if (!string.IsNullOrEmpty(box.Text)) box.Text = "";
            if (!string.IsNullOrEmpty(entry.Text)) entry.Text = "";
            foreach (var c in text ?? "")
            {
                if (VisualElement.FocusedElement is InputView focused && focused != entry && focused.IsEnabled && !focused.IsReadOnly) entry = focused;
                var now = entry.Text ?? "";
                if (now.Length >= entry.MaxLength) break;
                entry.Text = now + c;
            }
        });

        // Picks an item of a picker (by x:Name or title), or a date (yyyy-MM-dd) of a date picker.
        public string Pick(string target, string item) => Act(() =>
        {
            var view = (View)Resolve(GetLayer(), target, e => e is Picker || e is DatePicker, e => (e as Picker)?.Title, "pick from");
            if (!view.IsEnabled) throw Refuse($"\"{target}\" is disabled");
            view.Focus();
            if (view is Picker p)
            {
                int i = p.Items.IndexOf(item);
                if (i < 0) throw Refuse($"\"{target}\" has no item \"{item}\"; its items: {string.Join(" | ", p.Items)}");
                p.SelectedIndex = i;
            }
            else ((DatePicker)view).Date = DateTime.Parse(item, CultureInfo.InvariantCulture);
            view.Unfocus();
        });

        // Flips a check box, or checks a radio button (by x:Name or its text).
        public string Toggle(string target) => Act(() =>
        {
            var view = (View)Resolve(GetLayer(), target, e => e is CheckBox || e is RadioButton, e => (e as RadioButton)?.Content?.ToString(), "toggle");
            if (!view.IsEnabled) throw Refuse($"\"{target}\" is disabled");
            if (view is CheckBox c) c.IsChecked = !c.IsChecked; else ((RadioButton)view).IsChecked = true;
        });

        // The hardware back key: the topmost dialog or popup, an open flyout, the top modal page, else the main page.
        public string Back() => Act(() =>
        {
            foreach (var o in Overlays.Current.Reverse()) if (o.Back()) return;
            var shell = Application.VisiblePageChain.OfType<Shell>().FirstOrDefault(s => s.FlyoutIsPresented);
            if (shell != null) { shell.FlyoutIsPresented = false; return; }
            var root = Application.VisiblePageChain.FirstOrDefault();
            if (root == null || root.SendBackButtonPressed()) return;
            if (root != Application.MainPage) { root.Navigation.PopModalAsync(); return; }
            Closed = true;
            Application.SendSleep();
        });

        // Answers the topmost dialog with one of its buttons (and, if it has a text field, its text).
        public string Answer(string button, string input = null) => Act(() =>
        {
            var d = Overlays.Current.Reverse().OfType<Dialog>().FirstOrDefault(x => x.Buttons.Count > 0) ?? throw Refuse("no dialog is open");
            if (input != null)
            {
                if (d.Input == null) throw Refuse($"{d.Kind} \"{d.Title}\" has no text field");
                d.Input = input;
            }
            d.Answer(button);
        });

        // The user waits: Device timers due within the span fire (virtual time), then the app runs until idle.
        public string Wait(TimeSpan span)
        {
            MainLoop.Invoke(ClearNotices);
            MainLoop.Advance(span);
            return Render();
        }

        // One command line: tap X | type X = text | pick X = item | toggle X | back | answer X [= input] | wait N(s) | show.
        public string Run(string command)
        {
            var line = (command ?? "").Trim();
            int sp = line.IndexOf(' ');
            var verb = (sp < 0 ? line : line.Substring(0, sp)).ToLowerInvariant();
            var rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            int eq = rest.IndexOf('=');
            var left = eq < 0 ? rest : rest.Substring(0, eq).Trim();
            var right = eq < 0 ? null : rest.Substring(eq + 1).Trim();
            switch (verb)
            {
                case "tap": return Tap(rest);
                case "type": return Type(left, right ?? "");
                case "pick": return Pick(left, right ?? "");
                case "toggle": return Toggle(rest);
                case "back": return Back();
                case "answer": return Answer(left, right);
                case "wait": return Wait(TimeSpan.FromSeconds(double.Parse(rest, CultureInfo.InvariantCulture)));
                case "show": case "": return Render();
                default: throw new ArgumentException($"Unknown command \"{verb}\". Commands: tap X, type X = text, pick X = item, toggle X, back, answer X [= input], wait N, show");
            }
        }

        // Each act is the user's touch or key: the platform hears of it first (Android: Activity.OnUserInteraction); if
        // that changes the app's main page (e.g. a session time-out), the touch lands on the new page and does nothing.
        string Act(Action act)
        {
            MainLoop.Invoke(() =>
            {
                ClearNotices();
                var page = Application.MainPage;
                UserInteraction?.Invoke();
                if (Application.MainPage == page) act();
            });
            return Render();
        }

        // Raised on the main loop at each of the user's acts, before the act.
        public static event Action UserInteraction;

        static void ClearNotices()
        {
            SyncPageDialogs();
            foreach (var o in Overlays.Current) if (o.UntilNextAct) Overlays.Hide(o);
        }

        InvalidOperationException Refuse(string why) => new InvalidOperationException($"{why}.\n--- on screen ---\n{Build()}");

        Layer GetLayer()
        {
            SyncPageDialogs();
            foreach (var o in Overlays.Current.Reverse())
            {
                if (o is PageOverlay po) return new Layer { Root = po.Page };
                if (o is Dialog d && d.Blocking) return new Layer { Dialog = d };
            }
            var chain = Application.VisiblePageChain;
            var shell = chain.OfType<Shell>().FirstOrDefault(s => s.FlyoutIsPresented);
            if (shell != null)
            {
                return new Layer { Root = shell.FlyoutHeader as Element, Extras = FlyoutItems(shell) };
            }
            var layer = new Layer { Root = Application.VisiblePage };
            foreach (var p in chain)
            {
                if (p is Shell fs && HasMenu(fs)) layer.Menu = new Extra(MenuText, false, () => fs.FlyoutIsPresented = true);
                if (p is TabbedPage tp)
                    foreach (var c in tp.Children) layer.Extras.Add(new Extra(c.Title, c == tp.CurrentPage, () => tp.CurrentPage = c));
                if (p is Shell sh && sh.CurrentItem?.Items.Count > 1)
                    foreach (var s in sh.CurrentItem.Items) layer.Extras.Add(new Extra(s.Title, s == sh.CurrentItem.CurrentItem, () => sh.CurrentItem.CurrentItem = s));
            }
            return layer;
        }

        // The nav bar's flyout icon of a Shell: on the root page of its section, unless the page hides the bar or the flyout.
        const string MenuText = "Menu";
        static bool HasMenu(Shell shell) => shell.CurrentPage is Page page && shell.CurrentItem.CurrentItem.RootedStack.Pages.Count == 1
            && Shell.GetNavBarIsVisible(page) && Shell.GetFlyoutBehavior(page) == FlyoutBehavior.Flyout && Shell.GetFlyoutBehavior(shell) == FlyoutBehavior.Flyout;

        static List<Extra> FlyoutItems(Shell shell) => shell.Items.Where(i => Shell.GetFlyoutItemIsVisible(i)).Select(i => new Extra(
            i.Title ?? i.CurrentItem?.Title ?? i.CurrentItem?.CurrentItem?.Title ?? (i.CurrentItem?.CurrentItem?.Content as Page)?.Title,
            i == shell.CurrentItem, () => { shell.CurrentItem = i; shell.FlyoutIsPresented = false; })).ToList();

        // Finds the one element meant: by its shown label (then its nearest ancestor that fits, or for a field's caption its
        // entry), else by x:Name (then itself, its one fitting descendant, or its nearest fitting ancestor; typing into a
        // control of several boxes, e.g. a PIN entry, starts in its first box). "X#2" means the second X on screen.
        Element Resolve(Layer layer, string target, Func<Element, bool> fits, Func<Element, string> label, string verb)
        {
            if (layer.Dialog != null) throw Refuse($"{layer.Dialog.Kind} \"{layer.Dialog.Title}\" is open: answer it first");
            var all = layer.Root == null ? new List<Element>() : Visible(layer.Root).ToList();
            var names = Names(all);
            var inLayer = new HashSet<Element>(all);
            Element Up(Element e) => Ancestors(e).TakeWhile(inLayer.Contains).FirstOrDefault(fits);
            var key = (target ?? "").Trim();
            // "Row text > target": the target within the one list row (or item view) that shows the row text.
            int gt = key.IndexOf(" > ", StringComparison.Ordinal);
            if (gt > 0)
            {
                var row = key.Substring(0, gt).Trim();
                var rows = all.Where(e => TextOf(e)?.Trim() == row).Select(e => Ancestors(e).FirstOrDefault(a => a is Cell || a.Parent is ItemsView))
                    .Where(r => r != null).Distinct().ToList();
                if (rows.Count != 1) throw Refuse($"\"{row}\" is in {rows.Count} list rows, not one");
                all = Visible(rows[0]).ToList();
                key = key.Substring(gt + 3).Trim();
            }
            int nth = 0, hash = key.LastIndexOf('#');
            if (hash > 0 && int.TryParse(key.Substring(hash + 1), out nth) && nth > 0) key = key.Substring(0, hash).Trim(); else nth = 0;
            foreach (var cmp in new[] { StringComparison.Ordinal, StringComparison.OrdinalIgnoreCase })
            {
                var shown = all.Where(e => string.Equals(label(e)?.Trim(), key, cmp)).ToList();
                var named = all.Where(e => names.TryGetValue(e, out var n) && string.Equals(n, key, cmp)).ToList();
                List<Element> hits;
                if (verb == "type into") shown = shown.Where(e => !(e is Label) || Caption(e) != null).ToList();
                if (shown.Count > 0) hits = shown.Select(e => Up(e) ?? Caption(e)).ToList();
                else if (named.Count > 0) hits = named.Select(e => fits(e) ? e : Single(Visible(e).Where(fits)) ?? Up(e)
                    ?? (verb == "type into" ? Visible(e).FirstOrDefault(fits) : null)).ToList();
                else continue;
                hits = hits.Where(h => h != null).Distinct().ToList();
                if (nth > 0 && nth <= hits.Count) return hits[nth - 1];
                if (hits.Count == 1) return hits[0];
                if (hits.Count(IsEnabled) == 1) return hits.First(IsEnabled); // of two alike, the one the user can act on
                if (hits.Count == 0) throw Refuse($"\"{target}\" is on screen but there is nothing to {verb} there");
                throw Refuse($"\"{target}\" is ambiguous: {hits.Count} things to {verb} ({string.Join(", ", hits.Select(h => Describe(h, names) ?? h.GetType().Name))}; \"{key}#2\" is the second)");
            }
            throw Refuse($"Nothing called \"{target}\" to {verb}");
        }

        // The one entry of the nearest container around a caption (a field's label) that holds one.
        static Element Caption(Element label) => !(label is Label) ? null
            : Ancestors(label).TakeWhile(a => !(a is Page)).Select(a => Single(Visible(a).Where(e => e is InputView))).FirstOrDefault(x => x != null);

        static T Single<T>(IEnumerable<T> items) where T : class { var l = items.Take(2).ToList(); return l.Count == 1 ? l[0] : null; }
        static IEnumerable<Element> Ancestors(Element e) { for (; e != null; e = e.Parent) yield return e; }

        static IList<IGestureRecognizer> Gestures(Element e) => e is View v ? v.GestureRecognizers : e is GestureElement g ? g.GestureRecognizers : new IGestureRecognizer[0];
        static bool HasTap(Element e) => Gestures(e).OfType<TapGestureRecognizer>().Any();

        static bool Tappable(Element e) => e is Button || e is ImageButton || e is RadioButton || e is CheckBox || HasTap(e)
            || e is Cell && e.Parent is ListView || e.Parent is SelectableItemsView s && s.SelectionMode != SelectionMode.None;

        static bool IsEnabled(Element e) => e is VisualElement v ? v.IsEnabled : !(e is Cell c) || c.IsEnabled;

        static void DoTap(Element e)
        {
            switch (e)
            {
                case Button b: b.SendClicked(); return;
                case ImageButton ib: ib.SendClicked(); return;
                case RadioButton r: r.IsChecked = true; return;
                case CheckBox c: c.IsChecked = !c.IsChecked; return;
                case Cell cell when cell.Parent is ListView lv: lv.NotifyRowTapped(lv.TemplatedItems.ToList().IndexOf(cell), cell); return;
            }
            if (!HasTap(e) && e.Parent is SelectableItemsView s) { s.SelectedItem = e.BindingContext; return; }
            foreach (var g in Gestures(e).OfType<TapGestureRecognizer>().ToList()) g.SendTapped(e);
        }

        // The element tree as shown: hidden subtrees left out, list rows made from their templates, a carousel's current item.
        static IEnumerable<Element> Children(Element e)
        {
            switch (e)
            {
                case ListView lv: return lv.TemplatedItems;
                case CarouselView cv: var views = cv.GetItemViews(); return cv.Position >= 0 && cv.Position < views.Count ? new[] { views[cv.Position] } : new View[0];
                case ItemsView iv: return iv.GetItemViews();
                case Label _: return ((Label)e).FormattedText?.Spans ?? (IEnumerable<Element>)new Element[0];
                default: return e.LogicalChildren.Where(c => !(c is GestureRecognizer || c is FormattedString || c is ImageSource));
            }
        }

        static IEnumerable<Element> Visible(Element e)
        {
            if (e is VisualElement v && !v.IsVisible) yield break;
            yield return e;
            foreach (var c in Children(e).ToList()) foreach (var d in Visible(c)) yield return d;
        }

        // x:Names from every name scope in the tree (pages, user controls, template items), and StyleIds set in code.
        static Dictionary<Element, string> Names(IEnumerable<Element> elements)
        {
            var map = new Dictionary<Element, string>();
            foreach (var e in elements)
            {
                var scope = NameScope.GetNameScope(e);
                if (scope != null && scopeNames?.GetValue(scope) is IEnumerable<KeyValuePair<string, object>> entries)
                    foreach (var kv in entries) if (kv.Value is Element el && !map.ContainsKey(el)) map[el] = kv.Key;
            }
            foreach (var e in elements) if (!map.ContainsKey(e) && !string.IsNullOrEmpty(e.StyleId)) map[e] = e.StyleId;
            return map;
        }

        // The name to act on e by: the outermost named element around it (e.g. a user control) in which e is the only
        // one of its kind, else its own x:Name.
        static string Handle(Element e, IDictionary<Element, string> names)
        {
            Func<Element, bool> kind = e is InputView ? (x => x is InputView) : e is Picker || e is DatePicker ? (x => x is Picker || x is DatePicker)
                : e is CheckBox || e is RadioButton ? (x => x is CheckBox || x is RadioButton) : (Func<Element, bool>)Tappable;
            names.TryGetValue(e, out var name);
            for (var a = e.Parent; a != null && !(a is Page); a = a.Parent)
                if (names.TryGetValue(a, out var n) && Visible(a).Count(kind) == 1) name = n;
            return name;
        }

        static string TextOf(Element e)
        {
            switch (e)
            {
                case Label l: return l.FormattedText?.ToString() ?? l.Text;
                case Span s: return s.Text;
                case Button b: return b.Text;
                case RadioButton r: return r.Content?.ToString();
                case TextCell t: return t.Text;
                default: return null;
            }
        }

        // Raised on the main loop before each rendering: other stand-ins put what has come meanwhile on the screen
        // (the Android platform shows the phone's incoming SMS as notifications).
        public static event Action Rendering;

        string Build()
        {
            Rendering?.Invoke();
            SyncPageDialogs();
            var sb = new StringBuilder();
            if (Closed) sb.AppendLine("(the app is closed)");
            var page = Application.VisiblePage;
            if (page != null)
            {
                sb.AppendLine($"== {Header(page)} ==");
                var layer = GetLayerSafe();
                if (layer?.Root == page && layer.Menu != null) sb.AppendLine($"[{MenuText}]");
                if (layer?.Root == page && layer.Extras.Count > 0) sb.AppendLine("tabs: " + string.Join(" ", layer.Extras.Select(x => "[" + x.Text + (x.Current ? "*" : "") + "]")));
                RenderTree(page, sb, "");
                var shell = Application.VisiblePageChain.OfType<Shell>().FirstOrDefault(s => s.FlyoutIsPresented);
                if (shell != null)
                {
                    sb.AppendLine("== Flyout ==");
                    if (shell.FlyoutHeader is Element header) RenderTree(header, sb, "");
                    foreach (var x in FlyoutItems(shell)) sb.AppendLine($"[{x.Text}]" + (x.Current ? " *" : ""));
                }
            }
            foreach (var o in Overlays.Current)
            {
                if (o is PageOverlay po) { sb.AppendLine($"== {po.Kind}: {Header(po.Page)} =="); RenderTree(po.Page, sb, ""); }
                else if (o is Dialog d)
                {
                    sb.AppendLine($"== {d.Kind}: {d.Title} ==");
                    if (!string.IsNullOrEmpty(d.Message)) sb.AppendLine(d.Message);
                    if (d.Input != null) sb.AppendLine($"[input \"{d.Placeholder}\": {d.Input}]");
                    if (d.Buttons.Count > 0) sb.AppendLine(string.Join(" ", d.Buttons.Select(b => "[" + b + "]")));
                }
            }
            return sb.ToString();
        }

        Layer GetLayerSafe() { try { return GetLayer(); } catch { return null; } }

        static string Header(Page p) => p.GetType().Name + (string.IsNullOrEmpty(p.Title) ? "" : $" \"{p.Title}\"");

        static void RenderTree(Element root, StringBuilder sb, string indent)
        {
            var names = Names(Visible(root).ToList());
            void Walk(Element e, string ind)
            {
                if (e is VisualElement v && !v.IsVisible) return;
                var line = e is Span ? null : Describe(e, names);
                var inner = ind;
                if (line != null) { sb.Append(ind).AppendLine(line); if (!(e is Label) && Children(e).Any()) inner += "  "; }
                if (e is WebView web) foreach (var l in Browser.Lines(web)) sb.Append(ind).Append("  ").AppendLine(l);
                if (e is Label || e is Button || e is RadioButton) return;
                bool rows = e is ListView || e is ItemsView;
                foreach (var c in Children(e).ToList())
                {
                    if (!rows) { Walk(c, inner); continue; }
                    int start = sb.Length;
                    Walk(c, inner + "  ");
                    if (sb.Length > start) sb.Remove(start + inner.Length, 2).Insert(start + inner.Length, "- ");
                }
            }
            Walk(root, indent);
        }

        // One element as a line ([...] marks what can be tapped or typed into), or null if it shows nothing itself.
        static string Describe(Element e, IDictionary<Element, string> names)
        {
            var name = Handle(e, names);
            var off = IsEnabled(e) ? "" : " (disabled)";
            switch (e)
            {
                case Label l:
                    var text = l.FormattedText != null
                        ? string.Concat(l.FormattedText.Spans.Select(s => HasTap(s) ? "[" + s.Text + "]" : s.Text)) : l.Text;
                    if (string.IsNullOrEmpty(text)) return HasTap(l) ? $"[{name ?? "label"}]" : null;
                    return HasTap(l) ? $"[{text}]" + off : text;
                case Button b: return $"[{b.Text ?? name}]" + off;
                case ImageButton ib: return $"[image {name ?? ib.Source?.ToString()}]" + off;
                case Entry en: return $"[entry{Id(name, en.Placeholder)}: {(en.IsPassword ? new string('*', (en.Text ?? "").Length) : en.Text)}]" + off;
                case InputView iv: return $"[editor{Id(name, iv.Placeholder)}: {iv.Text}]" + off;
                case Picker p: return $"[picker{Id(name, p.Title)}: {(p.SelectedIndex >= 0 && p.SelectedIndex < p.Items.Count ? p.Items[p.SelectedIndex] : "")}] items: {string.Join(" | ", p.Items)}" + off;
                case DatePicker dp: return $"[date{Id(name)}: {dp.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}]" + off;
                case CheckBox c: return $"[{(c.IsChecked ? "x" : " ")}] {name}" + off;
                case RadioButton r: return $"({(r.IsChecked ? "o" : " ")}) {r.Content ?? name}" + off;
                case Slider s: return $"[slider{Id(name)}: {s.Value.ToString(CultureInfo.InvariantCulture)}]" + off;
                case ActivityIndicator a: return a.IsRunning ? "(busy)" : null;
                case WebView w: return $"[web {w.Url}]";
                case Image im:
                    var picture = Pictures.Describe(im.Source);
                    return HasTap(im) ? $"[image {name ?? im.Source?.ToString()}]" + (picture == null ? "" : " " + picture) + off : picture;
                case TextCell t: return string.IsNullOrEmpty(t.Detail) ? t.Text : t.Text + " / " + t.Detail;
                default: return HasTap(e) ? $"[tap {name ?? Visible(e).Select(TextOf).FirstOrDefault(x => !string.IsNullOrEmpty(x)) ?? e.GetType().Name}]" + off : null;
            }
        }

        static string Id(string name, string label = null)
            => (name == null ? "" : " " + name) + (string.IsNullOrEmpty(label) ? "" : " \"" + label + "\"");

        // DisplayAlert / DisplayActionSheet of any page, shown as dialogs in the order they came.
        static void SyncPageDialogs()
        {
            lock (pageDialogs)
            {
                var all = PendingDialogs.All;
                foreach (var p in all) if (!pageDialogs.ContainsKey(p)) { var d = new PageDialog(p); pageDialogs[p] = d; Overlays.Show(d); }
                foreach (var kv in pageDialogs.Where(kv => !all.Contains(kv.Key)).ToList()) { Overlays.Hide(kv.Value); pageDialogs.Remove(kv.Key); }
            }
        }

        sealed class PageDialog : Dialog
        {
            readonly PendingDialog pending;
            public PageDialog(PendingDialog p) : base(p.Kind == DialogKind.Alert ? "Alert" : "ActionSheet", p.Title, p.Message, p.Choices.ToArray())
            {
                pending = p;
                Result.ContinueWith(t => { if (t.Status == TaskStatus.RanToCompletion) p.Answer(t.Result); }, TaskContinuationOptions.ExecuteSynchronously);
            }
            public override bool Back() { Overlays.Hide(this); pending.Dismiss(); return true; }
        }

        // Device on the text platform: main-thread work and timers go to the MainLoop; opened URIs show as notices.
        sealed class LoopServices : IPlatformServices
        {
            readonly IPlatformServices inner;
            public LoopServices(IPlatformServices inner) { this.inner = inner; }
            public string RuntimePlatform => inner.RuntimePlatform;
            public void BeginInvokeOnMainThread(Action action) => MainLoop.Post(action);
            public void StartTimer(TimeSpan interval, Func<bool> callback) => MainLoop.StartTimer(interval, callback);
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => inner.GetNamedSize(size, targetElementType, useOldSizes);
            public void OpenUriAction(Uri uri)
            {
                inner.OpenUriAction(uri);
                Overlays.Show(new Dialog("Opened", uri?.ToString(), null) { Blocking = false, UntilNextAct = true });
            }
        }
    }
}
