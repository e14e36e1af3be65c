/*
 * Drives a betting-slip slider that lets the user pick one of the system combinations the betting
 * slip service offers, plus a stake for it. Each available combination becomes a
 * BettingSlipSliderSectionViewModel, and a ScaleWithSectionsManager converts between a bar
 * position from 0 to SliderBarMaxZeroBaseIndex and a section index. Selection, active state and
 * stake changes are written to the service before the matching event is raised. SynchronizeSlider
 * pulls service state back in, and setting IsActive to true also triggers it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.ViewModels.Stake;


namespace Sport.Apps.Core.ViewModels
{
	/// <summary>
	/// One slider marker: its position in Sections, the combination it stands for and whether it is
	/// selected; every setter raises a notification even when the value is unchanged.
	/// </summary>
	public class BettingSlipSliderSectionViewModel : MvxNotifyPropertyChanged
    {
		private int _index;
		private bool _isCurrent;
		private AppFullSystemCombinationVm _system;

		public bool IsCurrent
		{
			get { return _isCurrent; }
			set
			{ _isCurrent = value;
				RaisePropertyChanged(() => IsCurrent); 
            }
		}

		public int Index
		{
			get { return _index; }
			set
			{ _index = value;
				RaisePropertyChanged(() => Index); 
            }
		}

		public AppFullSystemCombinationVm System
		{
			get { return _system; }
			set { _system = value;
				RaisePropertyChanged(()=>System); }
		}
    }
        
	/// <summary>
	/// Object use to handle slider interraction
	/// </summary>
	public class BettingSlipSliderViewModel : MvxNotifyPropertyChanged
	{
		/// <summary>
		/// Upper end of the bar scale; the scale manager is built over 0 to this value, and
		/// SliderBarZeroBasedIndex is set from its conversions.
		/// </summary>
		public const int SliderBarMaxZeroBaseIndex = 1000;
		private readonly IBettingSlipService _bettingSlipService;

		private readonly ScaleWithSectionsManager _scaleWithSectionsManager;

		private bool _sliderAvailable;
		private bool _sliderBarEnabled;
		private bool _isActive;
		private int _sliderBarZeroBasedIndex;
		private AppFullSystemCombinationWithStakeVm _currentSystemCombinationVm;
		private IReadOnlyList<BettingSlipSliderSectionViewModel> _sections;
		private bool _enable;



		public BettingSlipSliderViewModel(IBettingSlipService bettingSlipService)
		{
			if (bettingSlipService == null) throw new ArgumentNullException("bettingSlipService");
			_bettingSlipService = bettingSlipService;

			SliderStake = new StakeViewModel(_bettingSlipService.GetSliderStake(), decimal.Zero);

			SliderStake.PropertyChanged += SliderStakeOnPropertyChanged;

			// Read into the field rather than through IsActive, so construction neither writes the
			// flag back to the service nor raises ActiveChanged.
			_isActive = _bettingSlipService.IsSliderActive;

			Enable(true);

		    var systemCombisnation = new List<AppFullSystemCombinationVm>();

		    // Starts with zero sections; UpdateSections then leaves Sections as an empty, non-null
		    // list, which SynchronizeSlider needs when it reads Sections.Count.
		    _scaleWithSectionsManager = new ScaleWithSectionsManager(0, SliderBarMaxZeroBaseIndex, systemCombisnation.Count);

		    UpdateSections(systemCombisnation);
		}

		public void UnSubscribeAll()
		{
			// Detaches the handler attached in the constructor so stake edits stop reaching the
			// service through this instance.
			SliderStake.PropertyChanged -= SliderStakeOnPropertyChanged;
		}

		public bool SliderAvailable
		{
			get { return _sliderAvailable; }
			set
			{
				if (_sliderAvailable != value)
				{
					_sliderAvailable = value;
					RaisePropertyChanged(() => SliderAvailable);
				}
			}
		}

		public bool IsActive
		{
			get { return _isActive; }
			set
			{
				if (_isActive != value)
				{
					_isActive = value;
					// OnActiveChanged runs before the notification, so the service flag is updated
					// and, when turning on, sections are synchronized before bindings see the new
					// value.
					OnActiveChanged();
					RaisePropertyChanged(() => IsActive);
				}
			}
		}

		public StakeViewModel SliderStake { get; private set; }

		public bool SliderBarEnabled
		{
			get { return _sliderBarEnabled; }
			set
			{
				_sliderBarEnabled = value;
				RaisePropertyChanged(() => SliderBarEnabled);
			}
		}

		private void SliderStakeOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			// Only the Stake property is forwarded; other stake notifications are ignored.
			if (propertyChangedEventArgs.PropertyName == "Stake")
			{
				OnStakeChanged();
			}
		}

		/// <summary>
		/// Position in the range 0 to SliderBarMax the slider is currentle set to
		/// </summary>
		public int SliderBarZeroBasedIndex
		{
			get { return _sliderBarZeroBasedIndex; }
			set
			{
				_sliderBarZeroBasedIndex = value;
				RaisePropertyChanged(() => SliderBarZeroBasedIndex);
			}
		}

		/// <summary>
		/// Current system combination which needs be activated
		/// </summary>
		public AppFullSystemCombinationWithStakeVm CurrentSystemCombinationVm
		{
            get
            {
                return _currentSystemCombinationVm;
            }
		    private set
		    {
		        _currentSystemCombinationVm = value;
                RaisePropertyChanged(() => CurrentSystemCombinationVm);
            }
        }

		/// <summary>
		/// Object list containing colum bet name and wether it should be highlighted in color
		/// <seealso cref="BettingSlipSliderSectionViewModel"/>
		/// </summary>
		public IReadOnlyList<BettingSlipSliderSectionViewModel> Sections
        {
            get
            {
                return _sections;
            }
            private set
            {
                _sections = value;
                RaisePropertyChanged(() => Sections);
            }
        }

		public delegate void ActiveChangedEventHandler(bool isActive);

		/// <summary>
		/// Raised when user activate or deactivate system betting
		/// </summary>
		public event ActiveChangedEventHandler ActiveChanged;

		protected virtual void OnActiveChanged()
		{
			_bettingSlipService.IsSliderActive = IsActive;
			if(IsActive)
			{
				SynchronizeSlider();
			}
            if (ActiveChanged != null) 
                ActiveChanged(IsActive);
		}

		public delegate void SelectedSystemChangeEventHandler(AppSystemCombinationVm selectedSystem, int selectedSystemIndex);

		/// <summary>
		/// Raised when user change selected system
		/// </summary>
		public event SelectedSystemChangeEventHandler SelectedSystemChanged;

		protected virtual void OnSelectedSystemChanged(AppSystemCombinationVm selectedsystem, int selectedSystemIndex)
		{
			_bettingSlipService.SetCurrentSliderSystemCombination(selectedSystemIndex);
			if(SelectedSystemChanged != null) SelectedSystemChanged(selectedsystem, selectedSystemIndex);
		}

		public delegate void StakeChangedEventHandler();

		/// <summary>
		/// Raised when user changed stake amount
		/// </summary>
		public event StakeChangedEventHandler StakeChanged;

		protected virtual void OnStakeChanged()
		{
			_bettingSlipService.SetSliderStake(SliderStake.Stake);

			if (StakeChanged != null)
			{
				StakeChanged();
			}
		}

        /// <summary>
        /// Must be called when something in betting slip changed
        /// </summary>
        public void SynchronizeSlider()
        {
            SliderAvailable= _bettingSlipService.IsSliderAvailable();

            // Forcing IsActive false goes through its setter, so an active slider clears the
            // service flag and raises ActiveChanged; this does not recurse because OnActiveChanged
            // only synchronizes when active.
            if (!SliderAvailable)
                IsActive = SliderAvailable;
            
            if(IsActive)
            {
                var currentSectionCount = Sections.Count;

                var allSystemCombination = _bettingSlipService.GetAvailableSystemsForSlider();

                // Sections are rebuilt only when the count differs; a rebuild selects the last
                // section and reports it to the service, so the current combination is read
                // afterwards.
                if(currentSectionCount != allSystemCombination.Count)
                {
                    UpdateSections(allSystemCombination);
                }

                CurrentSystemCombinationVm = _bettingSlipService.SliderCurrentSystemCombination;
            }
        }

		/// <summary>
		/// Enable/Disable the control but still take in account changes
		/// </summary>
		/// <param name="enable"></param>
		public void Enable(bool enable)
		{
			// Kept so section clicks are ignored while disabled; the bar touch handler does not
			// check it.
			_enable = enable;
			SliderStake.EditEnable = enable;
			SliderBarEnabled = enable;
		}

		/// <summary>
		/// Defines logic when slider bar is touch, determine where the slider need to be physically placed
		/// </summary>
		public void OnStopSliderBarTrackingTouch()
		{
			// Snaps a free bar position to a section: the position maps to a section index, and
			// SetCurrentSection then moves the bar to that section's own scale position. Sections
			// is indexed directly, so the mapped index must lie within it.
			var index = _scaleWithSectionsManager.GetSectionIndexFromScaleIndex(SliderBarZeroBasedIndex);
			var section = Sections[index];
			SetCurrentSection(section);
		}

       
		/// <summary>
		/// Define logic when user touch one of the section marker
		/// </summary>
		/// <param name="clickedSection"></param>
		public void OnSectionButtonClick(BettingSlipSliderSectionViewModel clickedSection)
		{
			if (!_enable) return;
			SetCurrentSection(clickedSection);
		}

		private void SetCurrentSection(BettingSlipSliderSectionViewModel section)
		{
			var sectionIndex = section.Index;
			foreach (var sec in _sections)
			{
				var current = sec.Index == sectionIndex; 
				// Only changed flags are written, so unchanged sections raise no notification.
				if (current != sec.IsCurrent) sec.IsCurrent = current;
			}

			SliderBarZeroBasedIndex = _scaleWithSectionsManager.GetScaleIndexFromSectionIndex(sectionIndex);
			// The service gets the new index before SelectedSystemChanged is raised, so handlers
			// see it already updated.
			OnSelectedSystemChanged(section.System, sectionIndex);
		}

		private void UpdateSections(IEnumerable<AppFullSystemCombinationVm> availableSystemCombinations)
		{
            var newSections = new List<BettingSlipSliderSectionViewModel>();
            int i = 0;

		    BettingSlipSliderSectionViewModel defaultSelectedSection;
            foreach (var availableSystemCombination in availableSystemCombinations)
            {
				// Indexes follow enumeration order: three combinations become sections 0, 1 and 2,
				// then section 2 is selected and sent to the service as the current index.
				var sectionVm = new BettingSlipSliderSectionViewModel
				{
					Index = i,
					System = availableSystemCombination,
					IsCurrent = false
				};
                newSections.Add(sectionVm);
                i++;
			}

			// Updated before SetCurrentSection below converts the selected index to a bar
			// position.
			_scaleWithSectionsManager.NumberOfSections = newSections.Count;

		    Sections = newSections;

            // With no combinations nothing is selected and the service is told no index.
            if (newSections.Count == 0)
                return;

			defaultSelectedSection = newSections.Last();

			SetCurrentSection(defaultSelectedSection);
			
		}


		public void SetSectionsSeparatorWidth(decimal p)
		{
			// Stored on the same manager used for the bar-to-section conversions.
			_scaleWithSectionsManager.SeparatorSize = p;
		}

		public void SetThumbWidth(decimal width)
		{
			_scaleWithSectionsManager.ThumbWidth = width;
		}
	}
}
