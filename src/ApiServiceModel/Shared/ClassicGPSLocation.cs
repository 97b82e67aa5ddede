/*
 * Declares ClassicGPSLocation, a class with no members, so its instances carry no data.
 */
namespace ApiServiceModel.Shared
{
    public class ClassicGPSLocation
    {
    }
}
