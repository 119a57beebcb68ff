/*
 * Declares a route transfer class that has no members, so its instances carry no data.
 */
using System.Web;

namespace BusMapProject.BUS.DataTransferObject
{
    public class BusRouteDTO
    {
    }
}
