/*
 * Builds routes for an order: its Track, optionally narrowed by a time condition, with its length
 * summed from point to point. It also returns the order's details and a key made from the URL-safe
 * Base64 of the order id. Route first checks that the order exists, so an unknown order gives null
 * rather than an empty route.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using GeoWcfLibrary.basic;
namespace GeoWcfLibrary.ordroute
{
    public class RoutePro
    {
        // The Track of order ord (@p0) with the further condition where, and its length; null for an unknown order.
        static RouteObj Route(string ord, string where, params object[] args)
        {
            RouteObj re = null;
            if (DataPro.Order(DataPro.ByOrd, ord) != null)
            {
                // where is appended to the ord_id condition, so args must start with the order id
                // as @p0. Callers therefore pass ord twice, and any extra value lands on @p1.
                re = new RouteObj { OrdId = ord, Points = DataPro.Track(DataPro.ByOrd + where, args) };
                // Adds the distance of each consecutive pair of points. With no points or just
                // one, the length stays 0.
                for (int i = 1; i < re.Points.Count; i++)
                {
                    re.Km += DataPro.Km(re.Points[i - 1].Lat, re.Points[i - 1].Lng, re.Points[i].Lat, re.Points[i].Lng);
                }
            }
            return re;
        }

        public RouteOrd GetRouteOrderInfo(string ord)
        {
            RouteOrd re = DataPro.Order(DataPro.ByOrd, ord);
            return re;
        }

        public RouteObj GetOrderRoute(string ord)
        {
            RouteObj re = Route(ord, "", ord);
            return re;
        }

        public RouteObj GetOrderRouteByTime(string startTime, string ord)
        {
            RouteObj re = Route(ord, " AND g.gps_time >= CAST(@p1 AS timestamp)", ord, startTime);
            return re;
        }

        public RouteObj GetRouteDepart30(string ord)
        {
            // Keeps only the points in the 30 minutes from departure, both ends included. With no
            // depart_time the comparison is null and no point matches.
            RouteObj re = Route(ord, " AND g.gps_time BETWEEN o.depart_time AND o.depart_time + interval '30 minutes'", ord);
            return re;
        }

        // URL-safe Base64 of the UTF-8 bytes, without padding.
        public Result GetEncodeData(string data)
        {
            // "~~~~" is four bytes 0x7E, which encode as "fn5+fg=="; trimming "=" and replacing
            // "+" gives "fn5-fg".
            Result re = new Result { Success = true, Data = Convert.ToBase64String(Encoding.UTF8.GetBytes(data)).TrimEnd('=').Replace('+', '-').Replace('/', '_') };
            return re;
        }

        public Result GetRouteKey(string data)
        {
            // Returns a key only for an existing order, else Success false with a message.
            Result re = GetRouteOrderInfo(data) != null ? GetEncodeData(data) : new Result { Success = false, Msg = "no such order" };
            return re;
        }
    }

    [DataContract]
    public class RouteOrd
    {
        [DataMember] public string OrdId { get; set; }
        [DataMember] public string ProNo { get; set; }
        [DataMember] public string FromAddr { get; set; }
        [DataMember] public double FromLat { get; set; }
        [DataMember] public double FromLng { get; set; }
        [DataMember] public string ToAddr { get; set; }
        [DataMember] public double ToLat { get; set; }
        [DataMember] public double ToLng { get; set; }
        [DataMember] public DateTime? DepartTime { get; set; }
        [DataMember] public DateTime? ArriveTime { get; set; }
    }

    [DataContract]
    public class RouteObj
    {
        [DataMember] public string OrdId { get; set; }
        [DataMember] public double Km { get; set; }
        [DataMember] public List<GeoData> Points { get; set; }
    }
}
