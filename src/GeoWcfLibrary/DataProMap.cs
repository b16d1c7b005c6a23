/*
 * Supplies a department's map data: its logged-in users with the latest point of each phone, its
 * orders not yet arrived with the latest point of their Track, and the department's own position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using GeoWcfLibrary.basic;
namespace GeoWcfLibrary
{
    public class DataProMap
    {
        // Each logged-in user of the department, with the last point of their phone.
        public List<MapData> GetLastMapData(string deptid)
        {
            // A user counts as logged in while phone is set, as User.Check sets and clears it. The
            // lateral left join keeps a user whose phone has no points, with a null position.
            List<MapData> re = Db.Query<MapData>("SELECT u.user_id, u.phone, g.lat, g.lng, g.gps_time AS time FROM users u"
                + " LEFT JOIN LATERAL (SELECT lat, lng, gps_time FROM gps WHERE gps.phone = u.phone ORDER BY gps_time DESC LIMIT 1) g ON true"
                + " WHERE u.dept_id = @p0 AND u.phone IS NOT NULL ORDER BY u.user_id", deptid);
            return re;
        }

        // The department's orders not yet arrived, each with the last point of its Track.
        public List<MapDataOrder> GetOrderMapData(string deptid)
        {
            // A null arrive_time marks an order still under way. DataPro.LastPoint adds its latest
            // Track point, or nulls when there is none.
            List<MapDataOrder> re = Db.Query<MapDataOrder>("SELECT o.ord_id, o.pro_no, o.to_addr, g.lat, g.lng, g.gps_time AS time FROM orders o"
                + DataPro.LastPoint + " WHERE o.dept_id = @p0 AND o.arrive_time IS NULL ORDER BY o.ord_id", deptid);
            return re;
        }

        public DeptLocation GetDeptLocation(string deptid)
        {
            // Gives null for an unknown department. A null lat or lng stays 0 here, since those
            // properties are not nullable.
            DeptLocation re = Db.Query<DeptLocation>("SELECT dept_id, dept_name, lat, lng FROM dept WHERE dept_id = @p0", deptid).FirstOrDefault();
            return re;
        }
    }

    [DataContract]
    public class MapData
    {
        [DataMember] public string UserId { get; set; }
        [DataMember] public string Phone { get; set; }
        /// <summary>
        /// Nullable because a phone may have no points yet.
        /// </summary>
        [DataMember] public double? Lat { get; set; }
        [DataMember] public double? Lng { get; set; }
        [DataMember] public DateTime? Time { get; set; }
    }

    [DataContract]
    public class MapDataOrder
    {
        [DataMember] public string OrdId { get; set; }
        [DataMember] public string ProNo { get; set; }
        [DataMember] public string ToAddr { get; set; }
        [DataMember] public double? Lat { get; set; }
        [DataMember] public double? Lng { get; set; }
        [DataMember] public DateTime? Time { get; set; }
    }

    [DataContract]
    public class DeptLocation
    {
        [DataMember] public string DeptId { get; set; }
        [DataMember] public string DeptName { get; set; }
        [DataMember] public double Lat { get; set; }
        [DataMember] public double Lng { get; set; }
    }
}
