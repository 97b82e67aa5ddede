using System.Threading.Tasks;
using NetworkConnections.Droid;
using Validation.Droid;

namespace ApiServiceModel.Droid
{
    /// <summary>
    /// Data connection state for code that holds no activity of its own. It asks Connections
    /// through the activity the app keeps current in UIValidateAlert.AtivityServices; with none
    /// set, the answer is false.
    /// </summary>
    public static class DataPackageConnection
    {
        public static async Task<bool> GetAccessStateAsync()
        {
            return await new Connections(UIValidateAlert.AtivityServices).IsConnectionSuccess();
        }
    }
}
