/*
 * Page type for Rg.Plugins popups that carries a Guid identifier and raises a property change only
 * when that identifier actually changes.
 */
using System;
using MvvmHelpers;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
namespace SolvoTra.Forms.Controls.Popups
{
    public class BasePopupPage : PopupPage
    {
        private Guid popupId;

        public Guid PopupId
        {
            get => popupId;
            set
            {
                // Returning early on an equal value keeps bindings from getting redundant
                // notifications.
                if (popupId == value)
                {
                    return;
                }

                popupId = value;
                OnPropertyChanged(nameof(PopupId));
            }
        }
    }
}
