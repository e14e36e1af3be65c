/*
 * Decides which view-model requests belong to the global module and reroutes them through a single
 * GlobalViewModel. CanHandleShow checks a request or an instance against the assemblies this class
 * lists. CreateIndirection then packs the target's tag name and JSON-serialized parameters into a
 * new request for GlobalViewModel. Activity is resolved again on each access from MvvmCross's
 * current-top-activity service, so IsGlobalActivy reflects whichever activity is on top when it is
 * read.
 */
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Apps.Core.Infrastructure.Navigation;
using Apps.Core.WebApi;
using AppAndroid.Core;
using AppAndroid.Core.Infrastructure.Navigation;
using AppAndroid.Core.MvvmCross.Binding.Views;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.ViewModels;
using DK.Ostebaronen.Droid.ViewPagerIndicator;
using FortySevenDeg.SwipeListView;
using Global.AppAndroid.Core.Views;
using Global.Core.ViewModels;
using Sport.Common.Json;

namespace Global.AppAndroid.Core.Infrastructure
{
	public class DroidGlobalPresenter : IDroidGlobalPresenter
	{
		protected Activity Activity
		{
			// Not cached: each read asks the container for the tracker and returns its current
			// Activity.
			get { return Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity; }
		}

		private readonly Assembly[] _viewModelsAssemblies = new[]
		{
			typeof (HeaderViewModel).Assembly,
		};

		private readonly Assembly[] _viewsAssemblies = new[]
		{
			typeof (HeaderView).Assembly
		};

		private readonly Assembly[] _androidViewsAssemblies = new[]
		{
			typeof (MvxAccordionView).Assembly,
			typeof (SwipeListView).Assembly,
			typeof (CirclePageIndicator).Assembly,
			typeof (BindableSwipeListView).Assembly,
		};

		public Assembly[] AndroidViewsAssemblies
		{
			get { return _androidViewsAssemblies; }
		}

		public Assembly[] ViewsAssemblies
		{
			get { return _viewsAssemblies; }
		}

		public Assembly[] ViewModelsAssemblies
		{
			get { return _viewModelsAssemblies; }
		}

		/// <summary>
		/// Both conditions must hold. The namespace test is a prefix match, so view models in
		/// namespaces nested under HeaderViewModel's namespace also pass.
		/// </summary>
		public bool CanHandleShow(MvxViewModelRequest request)
		{
			// The universe's view models are built into the same assembly, so the namespace tells the global ones apart.
			if (!ViewModelsAssemblies.Contains(request.ViewModelType.Assembly) || !request.ViewModelType.Namespace.StartsWith(typeof(HeaderViewModel).Namespace))
				return false;

			return true;
		}

		/// <summary>
		/// Unlike the request overload, this one has no namespace filter. It lists every type of
		/// each assembly on every call and needs an exact runtime-type match, so a subclass
		/// declared in another assembly returns false.
		/// </summary>
		public bool CanHandleShow(IMvxViewModel viewModel)
		{
			return ViewModelsAssemblies.SelectMany(asm => asm.GetTypes())
				.Any(t => viewModel.GetType() == t);
		}

		public bool IsUniversRestriction(MvxViewModelRequest request)
		{
			return request.ViewModelType == typeof (RestrictedViewModel);
		}

		private readonly JsonHelper _jsonHelper = new JsonHelper();

		/// <summary>
		/// Example: a request for view model V with parameters {id: "5"} becomes a request for
		/// GlobalViewModel. Its parameter bundle holds viewModelTag = V's tag name and
		/// jsonParameters = the JSON of {id: "5"}. The presentation bundle is empty and RequestedBy
		/// is carried over.
		/// </summary>
		public MvxViewModelRequest CreateIndirection(MvxViewModelRequest request)
		{
			var x = _jsonHelper.SerializeObject(request.ParameterValues.ToSimplePropertyDictionary());
			var tag = new {viewModelTag = request.ViewModelType.GetTagName(), jsonParameters = x}.ToSimplePropertyDictionary();
			return new MvxViewModelRequest(typeof (GlobalViewModel), new MvxBundle(tag), new MvxBundle(), request.RequestedBy);
		}

		public bool IsGlobalActivy
		{
			get { return Activity is GlobalActivity; }
		}

		/// <summary>
		/// Returns false for every view model, so this presenter never claims a close.
		/// </summary>
		public bool HandleClose(IMvxViewModel viewModel)
		{
			return false;
		}
	}
}
