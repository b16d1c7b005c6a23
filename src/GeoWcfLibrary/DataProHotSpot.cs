using System.Collections.Generic;
using System.Runtime.Serialization;
using GeoWcfLibrary.basic;
namespace GeoWcfLibrary
{
    public class DataProHotSpot
    {
        // The day's points grouped by lat and lng rounded to 2 decimals: groups of 2 or more, most first.
        public List<GeoHotSpot> GetGeoHotSpot(string data)
        {
            List<GeoHotSpot> re = Db.Query<GeoHotSpot>("SELECT round(lat::numeric, 2) AS lat, round(lng::numeric, 2) AS lng, count(*) AS count"
                + " FROM gps WHERE gps_time::date = CAST(@p0 AS date) GROUP BY 1, 2 HAVING count(*) >= 2 ORDER BY 3 DESC, 1, 2", data);
            return re;
        }
    }

    [DataContract]
    public class GeoHotSpot
    {
        [DataMember] public double Lat { get; set; }
        [DataMember] public double Lng { get; set; }
        [DataMember] public int Count { get; set; }
    }
}
