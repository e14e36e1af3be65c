/*
 * A button for one betting selection that colours itself by whether the selection is in the
 * betting slip. When tapped, it publishes a SelectionClickMessage with its screen position and
 * size. The messenger and slip service are resolved lazily, because the constructor does no setup.
 * The slip-update and click handlers are attached in OnDraw and detached in OnDetachedFromWindow.
 * Detaching also drops both service references, so a button that is attached again resolves them
 * afresh.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Apps.Core.Infrastructure;
using Cirrious.CrossCore;
using Sport.Apps.Core;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.ViewModels;

namespace Sport.AppAndroid.Core.Controls {
	[Register("Evsavel.SelectionOddsButton")]
	public class SelectionOddsButton : Button {
		int _selectionId;
		IMessenger _messenger;
		IBettingSlipService _bettingSlipservice;
		IMessenger Messenger {
			get {
				return _messenger ?? (_messenger = Mvx.Resolve<IMessenger>());
			}
		}

		IBettingSlipService BettingSlipservice {
			get {
				return _bettingSlipservice ?? (_bettingSlipservice = Mvx.Resolve<IBettingSlipService>());
			}
		}

		public int SelectionId {
			get { return _selectionId; }
			set {
				_selectionId = value;
				// Setting the id sets a fixed content description and recolours the button at
				// once.
				ContentDescription = "selection";
				SetBackgroundAndTextColors();
			}
		}

		public SelectionOddsButton (Context context, IAttributeSet attrs)
			: base (context, attrs) {}

		protected override void OnDraw (Canvas canvas) {
			// OnDraw runs on every redraw, so each handler is removed before being added to keep a
			// single subscription.
			BettingSlipservice.SelectionIdUpdateHandler -= _bettingSlipservice_SelectionIdUpdateHandler;
			BettingSlipservice.SelectionIdUpdateHandler += _bettingSlipservice_SelectionIdUpdateHandler;

			Initialize();
			base.OnDraw (canvas);
		}

		void Initialize() {
			Click -= SelectionButton_Click;
			Click += SelectionButton_Click;
		}

		void _bettingSlipservice_SelectionIdUpdateHandler (SelectionIdUpdateArgs e) {
			// Only updates for this button's own selection trigger a recolour.
			if (e.UpdatedSelectionId == SelectionId) {
				SetBackgroundAndTextColors();
			}
		}

		void SelectionButton_Click (object sender, EventArgs e) {
			var location = new int[2];
			// The array receives x at index 0 and y at index 1, in screen coordinates.
			this.GetLocationOnScreen(location);
			var oddsClickHeight = Height;
			var oddsClickWidth = Width;
			SelectionClickMessage SelectionClickMessage = new SelectionClickMessage(this, SelectionId, Text, location[0], location[1], oddsClickWidth, oddsClickHeight);
			Messenger.Publish(SelectionClickMessage);
		}

		void SetBackgroundAndTextColors() {
			var selected = BettingSlipservice.IsSelectionInBettingSlip(SelectionId);
			// The background uses a colour resource id. The text colour is resolved from its
			// resource id to a colour value first.
			SetBackgroundResource(GetBackGroundColor(selected));
			SetTextColor(this.Resources.GetColor(GetTextColor(selected)));
		}

		static int GetBackGroundColor(bool selected) {
			var resId = Resource.Color.oddsBackgroundNotSelected;
			if (selected)
				resId = Resource.Color.oddsBackgroundSelected;
			return resId;
		}

		static int GetTextColor(bool selected) {
			var resId = Resource.Color.oddsTextNotSelected;
			if (selected)
				resId = Resource.Color.oddsTextSelected;
			return resId;
		}

		protected override void OnDetachedFromWindow() {
			Click -= SelectionButton_Click;
			// Reading BettingSlipservice resolves the service if it was never resolved, before the
			// handler is removed and the field cleared.
			if (BettingSlipservice != null) {
				BettingSlipservice.SelectionIdUpdateHandler -= _bettingSlipservice_SelectionIdUpdateHandler;
				_bettingSlipservice = null;
			}
			_messenger = null;

			base.OnDetachedFromWindow();
		}
	}
}
