/*
 * Turns booking data into ItemPickModel lists for pickers. GetAllStates shows a progress dialog,
 * awaits the states from ProvideMainBookingDetails, dismisses the dialog, and then maps each
 * state's Id and Name. The departure and destination methods build fixed 14-item lists from a loop
 * counter. _ItemPickModel is shared instance state that each of those two methods replaces.
 */
using Android.App;
using ApiServiceModel.Shared;
using Model.Droid;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace ApiServices.Droid
{
    /// <summary>
    /// Fills picker lists; each call returns a new list instance.
    /// </summary>
    public class ProvideBookingDetails
    {
        /// <summary>
        /// Created in the constructor with the same activity, and used by every GetAllStates call.
        /// </summary>
        private ProvideMainBookingDetails _MainService;
        private DialogBox.Droid.ClassicProgressDialog _Ring;
        Activity _content;
        List<ItemPickModel> _ItemPickModel = new List<ItemPickModel>();
        public ProvideBookingDetails(Activity content)
        {
            _content = content;
            _MainService = new ProvideMainBookingDetails(_content);
        }
        /// <summary>
        /// Returns the parsed states in a new list, preceded by one blank item.
        /// </summary>
        public async Task<List<ItemPickModel>> GetAllStates(string Url, HttpMethod _HttpMethod)
        {
            // The dialog is shown before the await and dismissed right after it returns, so it
            // stays up for the whole request.
            _Ring = new DialogBox.Droid.ClassicProgressDialog(_content, "Getting States. Please wait....");
            _Ring.PresentClassicProgressSpriner();

            List<StatesModel> _StateModel = await _MainService.GetAllStatesByLocalClient(Url, _HttpMethod);
            _Ring.DissmissClassicProgressSpriner();
            var p = new List<ItemPickModel>();
            // A null result skips the mapping, which leaves only the blank item added below.
            if (_StateModel != null)
            {
                foreach (StatesModel it in _StateModel)
                {
                    p.Add(new ItemPickModel()
                    {
                        Id = it.Id.ToString(),
                        Name = it.Name,
                    });
                }
            }

            // The blank item goes to index 0, ahead of the states. For example, three states give
            // four items, with the states at positions 1 to 3 in their returned order.
            p.Insert(0, new ItemPickModel()
            {
                Id = "",
                Name = @" ",
            });
            return p;
        }
        public List<ItemPickModel> GetAllDepartureTerminalByStateId(string Url, string[] ID)
        {
            // Each call returns a new instance, so lists handed out earlier are left intact.
            _ItemPickModel = new List<ItemPickModel>();
            // Produces Id "1" to "14" with names "1Departure" to "14Departure". The counter starts
            // at 1, so no blank item is added here.
            for (int i = 1; i <= 14; i++)
            {
                if (i < 2)
                {
                    _ItemPickModel.Add(new ItemPickModel()
                    {
                        Id = i.ToString(),
                        Name = i + @"Departure",
                    });
                }
                else
                {
                    _ItemPickModel.Add(new ItemPickModel()
                    {
                        Id = i.ToString(),
                        Name = i + @"Departure",
                    });
                }
            }
            return _ItemPickModel;
        }
        public List<ItemPickModel> GetAllDestinationTerminalByDepartureId(string Url, string[] ID)
        {
            // The field is replaced here too, so the list returned by the departure method is not
            // overwritten. Items run from "1Destination" to "14Destination".
            _ItemPickModel = new List<ItemPickModel>();
            for (int i = 1; i <= 14; i++)
            {
                if (i < 2)
                {
                    _ItemPickModel.Add(new ItemPickModel()
                    {
                        Id = i.ToString(),
                        Name = i + @"Destination",
                    });
                }
                else
                {
                    _ItemPickModel.Add(new ItemPickModel()
                    {
                        Id = i.ToString(),
                        Name = i + @"Destination",
                    });
                }
            }
            return _ItemPickModel;
        }
    }
}
