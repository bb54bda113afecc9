// The phone's screens on the console: prints each view model as it is shown, and runs the typed lines against the one on top.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Chat.Core.Helpers;
using Chat.Core.Hints;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Chat.Core.ViewModels;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using BindingFlags = System.Reflection.BindingFlags;

namespace Chat.Host
{
    /// <summary>
    /// Keeps a stack of screens whose last entry is the top. Show, Close and ChangePresentation
    /// change that stack, and Execute works on whatever view model is on top.
    /// </summary>
    public class ConsolePresenter : IMvxViewPresenter
    {
        private readonly Terminal _terminal;
        /// <summary>
        /// The lock guards every read and change of the list, including each call of Current.
        /// </summary>
        private readonly List<Screen> _stack = new List<Screen>();

        public ConsolePresenter(Terminal terminal)
        {
            _terminal = terminal;
        }

        /// <summary>
        /// Raised with the view model that has just been printed, both when it is shown and when a
        /// close uncovers it again.
        /// </summary>
        public event Action<IMvxViewModel> Shown;

        /// <summary>
        /// Null while the stack is empty; this is the only way the rest of the class finds the top
        /// view model.
        /// </summary>
        public IMvxViewModel Current
        {
            get { lock (_stack) return _stack.LastOrDefault()?.ViewModel; }
        }

        // The screen is on the stack while its view model is built, so a hint from its Init counts it, and a screen that its Start shows lands on top of it.
        public void Show(MvxViewModelRequest request)
        {
            // The previous top is deactivated before the new one is loaded, so its tabs are
            // deactivated as well.
            OnMain(() =>
            {
                Deactivate(Current);
                var screen = new Screen();
                lock (_stack)
                    _stack.Add(screen);
                try
                {
                    // If Load throws, ViewModel stays null, so the finally block removes the
                    // placeholder and the exception still leaves the action.
                    screen.ViewModel = request.Load();
                }
                finally
                {
                    lock (_stack)
                        if (screen.ViewModel == null)
                            _stack.Remove(screen);
                }
                // If the stack changed during loading and some other view model is now on top,
                // this one is left on the stack but is not activated, printed or announced.
                if (Current != screen.ViewModel)
                    return;
                Activate(screen.ViewModel);
                Print(screen.ViewModel);
                Shown?.Invoke(screen.ViewModel);
            });
        }

        /// <summary>
        /// Removes every stack entry that holds this view model, wherever it sits. Only when it was
        /// on top are the uncovered screen and its tabs activated and printed; closing a lower
        /// screen changes nothing that can be seen.
        /// </summary>
        public void Close(IMvxViewModel viewModel)
        {
            OnMain(() =>
            {
                var top = Current;
                lock (_stack)
                    _stack.RemoveAll(screen => screen.ViewModel == viewModel);
                if (top != viewModel)
                    return;
                Deactivate(viewModel);
                var next = Current;
                if (next == null)
                {
                    _terminal.WriteLine("(no screen)");
                    return;
                }
                Activate(next);
                Print(next);
                Shown?.Invoke(next);
            });
        }

        /// <summary>
        /// Trims entries just below the top and never the top itself. With four screens, below is
        /// 3: ClearBackEntry removes 3 and leaves only the top; RemoveBackEntry removes 1, the
        /// entry at index 2; RemoveNBackEntries with 5 is capped at 3, and with a negative count it
        /// removes none. An empty stack gives RemoveRange(0, 0).
        /// </summary>
        public void ChangePresentation(MvxPresentationHint hint)
        {
            OnMain(() =>
            {
                lock (_stack)
                {
                    var below = Math.Max(0, _stack.Count - 1);
                    var remove = hint is ClearBackEntryPresentationHint ? below
                        : hint is RemoveBackEntryPresentationHint ? Math.Min(1, below)
                        : hint is RemoveNBackEntriesPresentationHint ? Math.Max(0, Math.Min(((RemoveNBackEntriesPresentationHint)hint).NumberOfCloses, below))
                        : 0;
                    _stack.RemoveRange(below - remove, remove);
                }
            });
        }

        // Runs one typed line: set <Property> <value>, run <Command> [argument], back, show [Property].
        public void Execute(string line)
        {
            // Splitting into at most three pieces keeps the value's inner spaces; "set Name Ann
            // Lee" gives "set", "Name" and "Ann Lee".
            var words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return;
            OnMain(() =>
            {
                var viewModel = Current;
                // Set only once a screen's own method or command has been started, so only
                // failures inside screen code are saved as crash data below; parsing and lookup
                // errors are just printed.
                var ran = false;
                if (viewModel == null)
                {
                    _terminal.WriteLine("(no screen yet)");
                    return;
                }
                try
                {
                    switch (words[0])
                    {
                        case "set":
                            // A missing property name or a value that won't convert throws, and
                            // the catch below prints it.
                            var property = Find(viewModel, words[1]);
                            var target = property.Item2.PropertyType;
                            property.Item2.SetValue(property.Item1, ConvertTo(words.Length > 2 ? words[2] : string.Empty, target));
                            break;
                        case "run":
                            // A view's own call of a public method of its view model, e.g. run UploadLog.
                            var method = viewModel.GetType().GetMethod(words[1], Type.EmptyTypes);
                            // A public parameterless method of that name wins over a command
                            // property with the same name.
                            if (method != null)
                            {
                                ran = true;
                                method.Invoke(viewModel, null);
                                break;
                            }
                            var found = Find(viewModel, words[1]);
                            var command = (ICommand)found.Item2.GetValue(found.Item1);
                            // Only a generic command has a parameter type; a non-generic command
                            // always gets a null argument.
                            var generic = command.GetType().IsGenericType ? command.GetType().GetGenericArguments()[0] : null;
                            // A third word ending in "]" for a non-simple parameter type picks a
                            // list item, e.g. Threads[0]. Any other third word is converted, and
                            // the screen is passed along so that a constructor's words may also
                            // name items.
                            var argument = words.Length > 2 && generic != null ? (words[2].EndsWith("]") && !IsSimple(generic) ? Item(viewModel, words[2]) : ConvertTo(words[2], generic, viewModel)) : null;
                            if (!command.CanExecute(argument))
                                _terminal.WriteLine("(" + words[1] + " can't run now)");
                            else
                            {
                                ran = true;
                                command.Execute(argument);
                            }
                            break;
                        case "open":
                            // What a button of the phone's view opened, e.g. open ContactsPickerViewModel mode=PrivateChat.
                            var values = (words.Length > 2 ? words[2].Split(' ') : new string[0]).Select(w => w.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : null);
                            // Calls the screen's protected generic ShowViewModel through
                            // reflection. The type is looked up in Chat.Core.ViewModels first and
                            // then in Chat.Core, where a miss throws. Each name=value word becomes
                            // a dictionary entry, a word without "=" maps to null, and a repeated
                            // name makes ToDictionary throw.
                            typeof(MvxNavigatingObject).GetMethod("ShowViewModel", BindingFlags.NonPublic | BindingFlags.Instance)
                                .MakeGenericMethod(typeof(BaseViewModel).Assembly.GetType("Chat.Core.ViewModels." + words[1]) ?? typeof(BaseViewModel).Assembly.GetType("Chat.Core." + words[1], true)).Invoke(viewModel, new object[] { values, null, null });
                            break;
                        case "back":
                            var screen = viewModel as BaseViewModel;
                            // A BaseViewModel goes back through its own NavigateBack command so
                            // that its own back logic runs; any other view model is closed
                            // directly.
                            if (screen != null)
                                screen.NavigateBack.Execute(null);
                            else
                                Close(viewModel);
                            break;
                        case "show":
                            if (words.Length < 2)
                            {
                                Print(viewModel);
                                break;
                            }
                            var shown = Find(viewModel, words[1]);
                            var value = shown.Item2.GetValue(shown.Item1);
                            // An object value is listed like a screen, a collection one row per
                            // item, and a simple value or null as name = value. Strings count as
                            // simple, so they never reach the collection branch.
                            if (value != null && !IsSimple(value.GetType()) && !(value is IEnumerable))
                                Print(value);
                            else if (value is IEnumerable && !(value is string))
                                foreach (var item in Rows(value))
                                    _terminal.WriteLine("  " + Describe(item));
                            else
                                _terminal.WriteLine("  " + words[1] + " = " + Format(value));
                            break;
                        // An unknown first word prints the usage line and changes nothing.
                        default:
                            _terminal.WriteLine("commands: set <Property> <value> | run <Command> [argument] | open <Screen> [name=value …] | addressbook [<first> <last> <e-mail or phone>…] | back | show [Property] | restart | quit");
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Methods called through reflection wrap their exceptions in
                    // TargetInvocationException; unwrapping it saves and prints the screen's own
                    // exception.
                    var inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                    // What escaped a screen's command or method is the crash the phone's unhandled-exception handler recorded for "upload log".
                    if (ran)
                        Mvx.Resolve<IDataService>().SaveLastCrashData(inner.ToString());
                    _terminal.WriteLine("(" + line.Trim() + ": " + inner.Message + ")");
                }
            });
        }

        /// <summary>
        /// Lists public readable non-indexed properties in name order. Commands and child view
        /// models are listed by name only, other values only when they are simple or collections,
        /// and a property whose getter throws is skipped. Counting a collection runs it through
        /// Rows, so media messages in it are touched as well.
        /// </summary>
        public void Print(object viewModel)
        {
            var values = new List<string>();
            var commands = new List<string>();
            var views = new List<string>();
            foreach (var property in viewModel.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetIndexParameters().Length == 0).OrderBy(p => p.Name))
            {
                var type = property.PropertyType;
                if (typeof(ICommand).IsAssignableFrom(type))
                {
                    commands.Add(property.Name);
                    continue;
                }
                if (typeof(IMvxViewModel).IsAssignableFrom(type))
                {
                    views.Add(property.Name + " (" + type.Name + ")");
                    continue;
                }
                var simple = IsSimple(type);
                var collection = typeof(IEnumerable).IsAssignableFrom(type) && type != typeof(string);
                if (!simple && !collection)
                    continue;
                object value;
                try
                {
                    value = property.GetValue(viewModel);
                }
                catch (Exception)
                {
                    continue;
                }
                values.Add("  " + property.Name + " = " + (simple || value == null ? Format(value) : "[" + Rows(value).Count() + " items]"));
            }
            _terminal.WriteLine("== " + viewModel.GetType().Name + " ==");
            foreach (var value in values)
                _terminal.WriteLine(value);
            _terminal.WriteLine("  commands: " + string.Join(", ", commands));
            if (views.Count > 0)
                _terminal.WriteLine("  views: " + string.Join(", ", views));
        }

        // A list's items as the phone's rows drew them: a media message's row read its Url, which starts the download of a received file.
        private static IEnumerable<object> Rows(object list)
        {
            // The yield makes this lazy: each Url is read only while a caller enumerates the rows.
            foreach (var item in (IEnumerable)list)
            {
                var message = item as Message;
                if (message != null && message.ContentType.IsMedia())
                    _ = message.Url;
                yield return item;
            }
        }

        // A list item by its own text, else by its simple values.
        private static string Describe(object item)
        {
            // GetMethod returns the most derived ToString, so any type that overrides it, enums
            // and primitives included, is printed through Format; only types that keep object's
            // ToString are spelled out property by property.
            if (item == null || item.GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType != typeof(object))
                return Format(item);
            return item.GetType().Name + " " + string.Join(", ", item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => IsSimple(p.PropertyType) && p.GetIndexParameters().Length == 0).Select(p => p.Name + " = " + Format(p.GetValue(item))));
        }

        private static bool IsSimple(Type type)
        {
            // Nullable types are unwrapped first, so int? counts as simple just as int does.
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(Version);
        }

        private static string Format(object value)
        {
            if (value == null)
                return "null";
            if (value is string)
                return "\"" + value + "\"";
            // The invariant culture makes 1.5 print as 1.5 whatever culture the machine uses.
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        // A dotted path reaches the values of a child view model, e.g. SettingsVM.LogoutCommand.
        private static Tuple<object, PropertyInfo> Find(object owner, string path)
        {
            // Names match without regard to case. Each step replaces owner with the property's
            // value, and the pair returned lets the caller get or set the last property on the
            // innermost object; a null along the way makes the next GetType throw.
            var names = path.Split('.');
            for (int i = 0; ; i++)
            {
                var property = owner.GetType().GetProperty(names[i], BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                    throw new ArgumentException("no property " + names[i] + " on " + owner.GetType().Name);
                if (i == names.Length - 1)
                    return Tuple.Create(owner, property);
                owner = property.GetValue(owner);
            }
        }

        // An item of a collection, e.g. ThreadsVM.Threads[0], or of an item's own list, e.g. Messages[1].Attachments[0].
        private static object Item(object owner, string path)
        {
            // Only the first bracket pair is read here. For Messages[1].Attachments[0], open is 8
            // and close is 10, so item 1 of Messages is taken and the rest after "]." is handled
            // by the recursive call.
            var open = path.IndexOf('[');
            var close = path.IndexOf(']');
            var found = Find(owner, path.Substring(0, open));
            // A non-numeric index or an index past the end throws, which Execute reports.
            var item = ((IEnumerable)found.Item2.GetValue(found.Item1)).Cast<object>().ElementAt(int.Parse(path.Substring(open + 1, close - open - 1)));
            return close == path.Length - 1 ? item : Item(item, path.Substring(close + 2));
        }

        // With a screen, a word such as Messages[1] among a type's words is that item of the screen's list.
        private static object ConvertTo(string text, Type type, object screen = null)
        {
            // String and object parameters take the raw text; enums parse by name without regard
            // to case.
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(string) || target == typeof(object))
                return text;
            if (target.IsEnum)
                return Enum.Parse(target, text, true);
            if (target == typeof(Uri))
                return new Uri(text);
            // A type made from a text (SearchTokenRequest "+1 202 555 0100") or from words (DirectoryNavigationData "0 - sales"): they fill its constructor.
            var make = IsSimple(target) ? null : target.GetConstructors().FirstOrDefault(c => c.GetParameters().Length > 0);
            if (make != null)
            {
                // The first constructor that GetConstructors lists with parameters is used. A
                // string first parameter takes the whole text; otherwise the text is split into at
                // most as many words as there are parameters, the last taking the rest, so "3
                // north wing" for (int, string) gives 3 and "north wing".
                var parts = make.GetParameters()[0].ParameterType == typeof(string) ? new[] { text } : text.Split(new[] { ' ' }, make.GetParameters().Length);
                // Parameters left without a word take their default value or null. Nested
                // conversions get no screen, so only the top level resolves list items.
                return make.Invoke(make.GetParameters().Select((p, i) => i >= parts.Length ? (p.HasDefaultValue ? p.DefaultValue : null)
                    : screen != null && parts[i].EndsWith("]") && !IsSimple(p.ParameterType) ? Item(screen, parts[i]) : ConvertTo(parts[i], p.ParameterType)).ToArray());
            }
            // Everything else goes through ChangeType with the invariant culture, e.g. "1.5" to
            // 1.5 or "true" to true.
            return Convert.ChangeType(text, target, CultureInfo.InvariantCulture);
        }

        private static void Activate(IMvxViewModel viewModel)
        {
            foreach (var screen in WithTabs(viewModel))
                screen.OnActivated();
        }

        private static void Deactivate(IMvxViewModel viewModel)
        {
            foreach (var screen in WithTabs(viewModel))
                screen.OnDeactivated();
        }

        // A screen and the view models it holds (Main's tabs), which the phone's tab views activated and deactivated with it.
        private static IEnumerable<BaseViewModel> WithTabs(IMvxViewModel viewModel)
        {
            // Takes the view model itself and the values of its public properties typed as
            // BaseViewModel. OfType drops null tabs, and it also drops the screen itself when it
            // is not a BaseViewModel.
            return viewModel == null ? new BaseViewModel[0] : new object[] { viewModel }.Concat(viewModel.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => typeof(BaseViewModel).IsAssignableFrom(p.PropertyType)).Select(p => p.GetValue(viewModel))).OfType<BaseViewModel>();
        }

        private static void OnMain(Action action)
        {
            // Every stack change and typed command is handed to the registered main-thread
            // dispatcher instead of running on the caller's thread.
            Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(action);
        }

        // A screen on the stack; its view model is null while it is being built.
        private class Screen
        {
            /// <summary>
            /// The wrapper lets an entry be pushed before its view model exists and removed again
            /// by reference if loading fails.
            /// </summary>
            public IMvxViewModel ViewModel;
        }
    }
}
