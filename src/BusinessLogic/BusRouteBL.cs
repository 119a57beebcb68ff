/*
 * Declares an empty public class with no members, so it adds no behavior.
 */
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.BUS.BusinessLogic
{
    public class BusRouteBL
    {
    }
}
