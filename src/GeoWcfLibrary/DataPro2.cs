/*
 * Finds the Track points of an order that lie within 1 km of its pickup or its destination,
 * choosing the order by ord_id or by pro_no.
 */
using System.Collections.Generic;
using GeoWcfLibrary.ordroute;
namespace GeoWcfLibrary
{
    public class DataPro2
    {
        // The Track points near the order's pickup, or near its destination.
        static List<GeoData> NearTrack(string where, string key, bool pickup)
        {
            RouteOrd o = DataPro.Order(where, key);
            List<GeoData> re = new List<GeoData>();
            if (o != null)
            {
                // The same where and key select the order for its coordinates and for its Track.
                // The GetGeoNearAad methods pass true for the from point, and the GetGeoNearArr
                // methods pass false for the to point.
                re = DataPro.Near(DataPro.Track(where, key), pickup ? o.FromLat : o.ToLat, pickup ? o.FromLng : o.ToLng);
            }
            return re;
        }

        public List<GeoData> GetGeoNearAadByOrd(string ordId)
        {
            List<GeoData> re = NearTrack(DataPro.ByOrd, ordId, true);
            return re;
        }

        public List<GeoData> GetGeoNearAadByPro(string proNo)
        {
            List<GeoData> re = NearTrack(DataPro.ByPro, proNo, true);
            return re;
        }

        public List<GeoData> GetGeoNearArrByOrd(string ordId)
        {
            List<GeoData> re = NearTrack(DataPro.ByOrd, ordId, false);
            return re;
        }

        public List<GeoData> GetGeoNearArrByPro(string proNo)
        {
            List<GeoData> re = NearTrack(DataPro.ByPro, proNo, false);
            return re;
        }
    }
}
