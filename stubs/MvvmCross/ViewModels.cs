// Stands in for MvvmCross 3 Cirrious.MvvmCross.ViewModels and Views: view models, navigation through a host presenter, the application.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.IoC;
using Cirrious.CrossCore.Platform;
using Cirrious.CrossCore.WeakSubscription;
using Cirrious.MvvmCross.Views;
using BindingFlags = System.Reflection.BindingFlags;

namespace Cirrious.MvvmCross.Views
{
    // Implemented by the host and registered in Mvx; view models navigate through it.
    public interface IMvxViewPresenter
    {
        // The request's Load builds the view model when the screen is created, as the phone's view does.
        void Show(Cirrious.MvvmCross.ViewModels.MvxViewModelRequest request);
        void Close(Cirrious.MvvmCross.ViewModels.IMvxViewModel viewModel);
        void ChangePresentation(Cirrious.MvvmCross.ViewModels.MvxPresentationHint hint);
    }
}

namespace Cirrious.MvvmCross.ViewModels
{
    public interface IMvxViewModel
    {
        void Start();
    }

    public interface IMvxBundle
    {
    }

    public class MvxRequestedBy
    {
    }

    public abstract class MvxPresentationHint
    {
    }

    public interface IMvxAppStart
    {
        void Start(object hint = null);
    }

    public interface IMvxInteraction
    {
        event EventHandler<EventArgs> Requested;
    }

    public static class MvxInteractionExtensionMethods
    {
        public static IDisposable WeakSubscribe(this IMvxInteraction interaction, EventHandler<EventArgs> action)
        {
            return typeof(IMvxInteraction).GetEvent("Requested").WeakSubscribe(interaction, action);
        }
    }

    public abstract class MvxNotifyPropertyChanged : MvxMainThreadDispatchingObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var body = property.Body as UnaryExpression;
            var member = (MemberExpression)(body != null ? body.Operand : property.Body);
            RaisePropertyChanged(member.Member.Name);
        }

        public virtual void RaisePropertyChanged([CallerMemberName] string whichProperty = "")
        {
            RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));
        }

        public void RaiseAllPropertiesChanged()
        {
            RaisePropertyChanged(new PropertyChangedEventArgs(string.Empty));
        }

        // Raised on the main thread, as MvvmCross 3 does by default.
        public virtual void RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            InvokeOnMainThread(() =>
            {
                var handler = PropertyChanged;
                if (handler != null)
                    handler(this, changedArgs);
            });
        }

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }

    public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
    {
        // Asks the presenter to show the view model; it is built when its screen is created (see MvxViewModelRequest.Load).
        protected bool ShowViewModel<TViewModel>(object parameterValuesObject = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel
        {
            var values = parameterValuesObject == null
                ? new Dictionary<string, object>()
                : parameterValuesObject is IDictionary<string, string>
                ? ((IDictionary<string, string>)parameterValuesObject).ToDictionary(p => p.Key, p => (object)p.Value)
                : parameterValuesObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.GetIndexParameters().Length == 0)
                    .ToDictionary(p => p.Name, p => p.GetValue(parameterValuesObject));
            // This stub ignores presentationBundle and requestedBy, calls Show directly on the
            // calling thread and always returns true; MvvmCross puts both into the request and
            // shows it through its view dispatcher on the main thread.
            Mvx.Resolve<IMvxViewPresenter>().Show(new MvxViewModelRequest(typeof(TViewModel), values));
            return true;
        }

        protected bool ChangePresentation(MvxPresentationHint hint)
        {
            // Called directly on the calling thread and always true here, unlike MvvmCross, which
            // goes through its view dispatcher on the main thread.
            Mvx.Resolve<IMvxViewPresenter>().ChangePresentation(hint);
            return true;
        }
    }

    public class MvxViewModelRequest
    {
        public MvxViewModelRequest(Type viewModelType, IDictionary<string, object> parameterValues)
        {
            ViewModelType = viewModelType;
            ParameterValues = parameterValues;
        }

        public Type ViewModelType { get; private set; }

        public IDictionary<string, object> ParameterValues { get; private set; }

        // Builds the view model by IoC, calls its public Init with the values matched by name, and starts it.
        public IMvxViewModel Load()
        {
            var viewModel = (IMvxViewModel)Mvx.IocConstruct(ViewModelType);
            foreach (var init in viewModel.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.Name == "Init"))
            {
                var args = init.GetParameters().Select(p =>
                {
                    object value;
                    return ParameterValues.TryGetValue(p.Name, out value) ? ConvertValue(value, p.ParameterType, p.Name)
                        : ConvertValue(p.HasDefaultValue ? p.DefaultValue : null, p.ParameterType, p.Name);
                }).ToArray();
                try
                {
                    init.Invoke(viewModel, args);
                }
                catch (TargetInvocationException ex)
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
            }
            // Start follows Init directly in this stub; MvvmCross calls ReloadState with any saved
            // state in between.
            viewModel.Start();
            return viewModel;
        }

        private static object ConvertValue(object value, Type type, string name)
        {
            var defaultValue = type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (value == null)
                return defaultValue;
            if (type.IsInstanceOfType(value))
                return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            try
            {
                if (target.IsEnum)
                    return value is string ? Enum.Parse(target, (string)value, true) : Enum.ToObject(target, value);
                return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                MvxTrace.TaggedTrace(MvxTraceLevel.Error, "[Mvx]", "Init parameter {0}: cannot convert '{1}' to {2}: {3}", name, value, type.Name, ex.Message);
                return defaultValue;
            }
        }
    }

    public abstract class MvxViewModel : MvxNavigatingObject, IMvxViewModel
    {
        public virtual void Start()
        {
        }

        protected bool Close(IMvxViewModel viewModel)
        {
            Mvx.Resolve<IMvxViewPresenter>().Close(viewModel);
            return true;
        }
    }

    public abstract class MvxApplication
    {
        public abstract void Initialize();

        protected IEnumerable<Type> CreatableTypes()
        {
            return GetType().Assembly.CreatableTypes();
        }

        // The host starts the app with Mvx.Resolve<IMvxAppStart>().Start().
        protected void RegisterAppStart(IMvxAppStart appStart)
        {
            Mvx.RegisterSingleton(appStart);
        }
    }
}
