/*
 * Answers questions about orders and the GPS points of their phone. The Track of an order is the
 * points of its phone from order_time to arrive_time, with no end while arrive_time is unset. Most
 * methods build on it: the where fragments pick the order with its key as @p0, and callers add
 * conditions on @p1. Km measures distance, Near keeps points within 1 km and KmList thins a Track.
 * DataPro2, DataProMap and RoutePro reuse these internal members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using GeoWcfLibrary.basic;
using GeoWcfLibrary.ordroute;
namespace GeoWcfLibrary
{
    public class DataPro
    {
        internal const string ByOrd = "o.ord_id = @p0";
        internal const string ByPro = "o.pro_no = @p0";
        // The Track of order o: the points g of its phone from order_time up to arrive_time.
        internal const string OnTrack = "g.phone = o.phone AND o.order_time <= g.gps_time AND (o.arrive_time IS NULL OR g.gps_time <= o.arrive_time)";
        // Joins the last point g of the Track of order o, null when none.
        internal const string LastPoint = " LEFT JOIN LATERAL (SELECT g.lat, g.lng, g.gps_time FROM gps g WHERE " + OnTrack
            + " ORDER BY g.gps_time DESC LIMIT 1) g ON true";

        internal static List<GeoData> Track(string where, params object[] args)
        {
            // This is an inner join, so an unknown order or one without points gives an empty
            // list. If where matches several orders, their points are merged in time order.
            return Db.Query<GeoData>("SELECT g.lat, g.lng, g.gps_time AS time FROM orders o JOIN gps g ON " + OnTrack
                + " WHERE " + where + " ORDER BY g.gps_time", args);
        }

        internal static RouteOrd Order(string where, string key)
        {
            // FirstOrDefault gives null when no order matches.
            return Db.Query<RouteOrd>("SELECT o.ord_id, o.pro_no, o.from_addr, o.from_lat, o.from_lng, o.to_addr, o.to_lat, o.to_lng,"
                + " o.depart_time, o.arrive_time FROM orders o WHERE " + where, key).FirstOrDefault();
        }

        // Haversine distance in km.
        internal static double Km(double lat1, double lng1, double lat2, double lng2)
        {
            // Converts degrees to radians, then applies the Haversine on a sphere of radius 6371
            // km, giving the great-circle distance in km.
            double dLat = (lat2 - lat1) * Math.PI / 180, dLng = (lng2 - lng1) * Math.PI / 180;
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat1 * Math.PI / 180) * Math.Cos(lat2 * Math.PI / 180) * Math.Pow(Math.Sin(dLng / 2), 2);
            return 2 * 6371 * Math.Asin(Math.Sqrt(a));
        }

        internal static List<GeoData> Near(List<GeoData> points, double lat, double lng)
        {
            // Keeps the points at most 1 km away, 1 km included, in their original order.
            return points.FindAll(g => Km(g.Lat, g.Lng, lat, lng) <= 1);
        }

        static OrderData GetOrderData(string where, params object[] args)
        {
            // The left join keeps an order that has no points, with Lat, Lng and GpsTime left
            // null.
            return Db.Query<OrderData>("SELECT o.ord_id, o.pro_no, o.from_addr, o.to_addr, o.order_time, o.depart_time, o.arrive_time,"
                + " g.lat, g.lng, g.gps_time FROM orders o" + LastPoint + " WHERE " + where, args).FirstOrDefault();
        }

        // The Track thinned to its first point and each point at least 1 km from the last point kept.
        static List<GeoData> KmList(string where, string key)
        {
            List<GeoData> re = new List<GeoData>();
            foreach (GeoData g in Track(where, key))
            {
                // Measures from the last point kept, not from the previous point. For points at 0,
                // 0.6 and 1.2 km along a line, 0 and 1.2 are kept, as 0.6 is under 1 km from 0.
                if (re.Count == 0 || Km(re[re.Count - 1].Lat, re[re.Count - 1].Lng, g.Lat, g.Lng) >= 1)
                {
                    re.Add(g);
                }
            }
            return re;
        }

        public List<GeoData> GetKmGeoDataListByOrdId(string ordId)
        {
            List<GeoData> re = KmList(ByOrd, ordId);
            return re;
        }

        public List<GeoData> GetKmGeoDataListByOrdNo(string proNo)
        {
            List<GeoData> re = KmList(ByPro, proNo);
            return re;
        }

        public List<GeoData> GetGeoDataListAfterOrderByOrdNo(string aId, string proNo)
        {
            // The a_id condition binds aId as @p1, so an order of another account gives an empty
            // list.
            List<GeoData> re = Track(ByPro + " AND o.a_id = @p1", proNo, aId);
            return re;
        }

        public OrderData GetOrderDataByOrd(string ordId)
        {
            OrderData re = GetOrderData(ByOrd, ordId);
            return re;
        }

        public OrderData GetOrderDataByPro(string proNo)
        {
            OrderData re = GetOrderData(ByPro, proNo);
            return re;
        }

        public OrderData GetOrderInfo(string aId, string proNo)
        {
            // Uses the same a_id condition, which gives null for an order of another account.
            OrderData re = GetOrderData(ByPro + " AND o.a_id = @p1", proNo, aId);
            return re;
        }

        public OrderData GetOrderInfoB(string proNo)
        {
            OrderData re = GetOrderDataByPro(proNo);
            return re;
        }

        // The last point of every phone whose last point is near the order's destination.
        public List<GeoData> GetLocAroundDestination(string proNo)
        {
            RouteOrd o = Order(ByPro, proNo);
            List<GeoData> re = new List<GeoData>();
            if (o != null)
            {
                // DISTINCT ON (phone) with gps_time DESC keeps the latest point of every phone,
                // whether it belongs to any order or not. Only then are the points filtered by
                // distance in memory. An unknown pro_no gives an empty list.
                re = Near(Db.Query<GeoData>("SELECT DISTINCT ON (phone) lat, lng, gps_time AS time FROM gps ORDER BY phone, gps_time DESC"), o.ToLat, o.ToLng);
            }
            return re;
        }

        public List<GpsData> GetGpsDataList(string id, string frdt, string todt)
        {
            // BETWEEN includes both ends. The times arrive as strings cast to timestamps, and
            // phone is aliased id to fill GpsData.Id.
            List<GpsData> re = Db.Query<GpsData>("SELECT phone AS id, lat, lng, speed, gps_time AS time FROM gps"
                + " WHERE phone = @p0 AND gps_time BETWEEN CAST(@p1 AS timestamp) AND CAST(@p2 AS timestamp) ORDER BY gps_time", id, frdt, todt);
            return re;
        }
    }

    [DataContract]
    public class GeoData
    {
        [DataMember] public double Lat { get; set; }
        [DataMember] public double Lng { get; set; }
        [DataMember] public DateTime Time { get; set; }
    }

    [DataContract]
    public class GpsData
    {
        [DataMember] public string Id { get; set; }
        [DataMember] public double Lat { get; set; }
        [DataMember] public double Lng { get; set; }
        [DataMember] public double Speed { get; set; }
        [DataMember] public DateTime Time { get; set; }
    }

    [DataContract]
    public class OrderData
    {
        [DataMember] public string OrdId { get; set; }
        [DataMember] public string ProNo { get; set; }
        [DataMember] public string FromAddr { get; set; }
        [DataMember] public string ToAddr { get; set; }
        [DataMember] public DateTime? OrderTime { get; set; }
        [DataMember] public DateTime? DepartTime { get; set; }
        [DataMember] public DateTime? ArriveTime { get; set; }
        [DataMember] public double? Lat { get; set; }
        [DataMember] public double? Lng { get; set; }
        [DataMember] public DateTime? GpsTime { get; set; }
    }
}
