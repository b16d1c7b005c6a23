/*
 * Exercises the service against a database loaded from rows.sql. Most tests call Service1 directly
 * and compare its results with expected values, and one test starts the HTTP host. The static
 * constructor loads the rows once before any test. Times turns points into their HH:mm times, so a
 * whole track compares as one string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Web;
using GeoWcfLibrary;
using GeoWcfLibrary.basic;
using Xunit;
namespace GeoWcf.Tests
{
    public class ServiceTests
    {
        readonly Service1 svc = new Service1();

        static ServiceTests()
        {
            // Runs the whole script as a single command before any test of the class.
            Db.Query<object>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rows.sql")));
        }

        static string Times(IEnumerable<GeoData> points)
        {
            return string.Join(" ", points.Select(g => g.Time.ToString("HH:mm")));
        }

        // Starts the host as Program does and sends one request to it.
        static string Http(Func<WebClient, string> call)
        {
            // Disposing the host closes it, so each Http call opens a fresh host on the configured
            // base address, which the client address here must match.
            using (WebServiceHost host = Program.Start())
            {
                WebClient client = new WebClient { BaseAddress = "http://localhost:8733/" };
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return call(client);
            }
        }

        [Fact]
        public void HostAnswersGetDataAndCustomerList()
        {
            // UploadString posts "5" as the JSON body, and DownloadString sends a GET.
            Assert.Contains("You entered: 5", Http(c => c.UploadString("GetData", "5")));
            Assert.Contains("{\"CustId\":\"tC1\",\"CustName\":\"Cust 1\"}", Http(c => c.DownloadString("GetCustomerList")));
        }

        [Fact]
        public void GetDataUsingDataContractAddsSuffix()
        {
            Assert.Equal("aSuffix", svc.GetDataUsingDataContract(new CompositeType { BoolValue = true, StringValue = "a" }).StringValue);
        }

        [Fact]
        public void TracksKeepOrderToArrivalOfTheirAccount()
        {
            // The thinned track expects 08:05, 08:30 and 08:50. The full Track of the same order
            // also has 08:20 and 09:50, which are points under 1 km from the last one kept.
            Assert.Equal("08:05 08:30 08:50", Times(svc.GetKmGeoDataByOrd("tO1")));
            Assert.Equal("08:05 08:30 08:50", Times(svc.GetKmGeoDataByPro("tPRO1")));
            Assert.Equal("08:05 08:20 08:30 08:50 09:50", Times(svc.GetGeoDataAfterOrderByPro("tA1", "tPRO1")));
            // Account tA2 does not own the order, so the a_id condition leaves no points.
            Assert.Empty(svc.GetGeoDataAfterOrderByPro("tA2", "tPRO1"));
            Assert.Empty(svc.GetKmGeoDataByOrd("none"));
        }

        [Fact]
        public void OrderDataCarriesLastTrackPoint()
        {
            foreach (OrderData o in new[] { svc.GetOrderDataByOrd("tO1"), svc.GetOrderDataByPro("tPRO1"), svc.GetOrderInfoB("tPRO1"), svc.GetOrderInfo("tA1", "tPRO1") })
            {
                // Every lookup form expects the same order with 09:50, the last point of its
                // Track, as GpsTime.
                Assert.Equal("tO1 To 1 25.1 09:50", o.OrdId + " " + o.ToAddr + " " + o.Lat + " " + o.GpsTime.Value.ToString("HH:mm"));
            }
            Assert.Null(svc.GetOrderInfo("tA2", "tPRO1"));
            Assert.Null(svc.GetOrderDataByOrd("none"));
        }

        [Fact]
        public void PointsNearDestinationPickupAndInPeriod()
        {
            // Expects one phone's latest point at 11:00, which is not among the Track's times,
            // since the search spans all phones.
            Assert.Equal("11:00", Times(svc.GetLocAroundDestination("tPRO1")));
            Assert.Equal("08:05 08:20", Times(svc.GetGeoNearAadByOrd("tO1")));
            Assert.Equal("08:05 08:20", Times(svc.GetGeoNearAadByPro("tPRO1")));
            Assert.Equal("08:50 09:50", Times(svc.GetGeoNearArrByOrd("tO1")));
            Assert.Equal("08:50 09:50", Times(svc.GetGeoNearArrByPro("tPRO1")));
            // Speeds come back in time order over the period, with both ends included.
            Assert.Equal(new[] { 20.0, 30, 40 }, svc.GetGpsDataList("tP1", "2026-01-01 08:20", "2026-01-01 08:50").Select(g => g.Speed));
        }

        [Fact]
        public void HotSpotsAndMaps()
        {
            GeoHotSpot spot = Assert.Single(svc.GetGeoHotSpot("2026-02-02"));
            // Coordinates rounded to 2 decimals print as 30 and 120, and only groups of 2 or more
            // points are returned.
            Assert.Equal("30 120 2", spot.Lat + " " + spot.Lng + " " + spot.Count);
            MapData user = Assert.Single(svc.GetLastMapData("tD1"));
            // Only a user with a phone set is listed, and 25.1005 is the latest point of that
            // phone.
            Assert.Equal("tU1 25.1005", user.UserId + " " + user.Lat);
            MapDataOrder order = Assert.Single(svc.GetOrderMapData("tD1"));
            // Only the order with no arrive_time is listed, together with its latest Track point.
            Assert.Equal("tO2 25.3", order.OrdId + " " + order.Lat);
            Assert.Empty(svc.GetOrderMapData("none"));
            Assert.Equal(26, svc.GetDeptLocation("tD2").Lat);
            Assert.Null(svc.GetDeptLocation("none"));
        }

        [Fact]
        public void DailyLogsAndTheirHours()
        {
            Assert.Equal(new[] { "tU1drive", "tU1rest", "tU1drive", "tU2drive" }, svc.GetDailyLog("2026-03-03").Select(l => l.UserId + l.Status));
            Assert.Empty(svc.GetDailyLog("2026-03-04"));
            // Per user and status, 2 drive entries total 3 hours. The per-user sum adds rest 0.5
            // to give tU1 3.5, and the department sum repeats it for tD1.
            Assert.Equal(new[] { "tU1drive 2 3", "tU1rest 1 0.5", "tU2drive 1 1" }, svc.GetDailyLogSum("2026-03-03").Select(s => s.UserId + s.Status + " " + s.Count + " " + s.Hours));
            Assert.Equal(new[] { "tU1 3.5", "tU2 1" }, svc.GetDailySumTime("2026-03-03").Select(s => s.UserId + " " + s.Hours));
            Assert.Equal(new[] { "tD1 3.5", "tD2 1" }, svc.GetDDailySumTime("tC1", "2026-03-03").Select(s => s.DeptId + " " + s.Hours));
            Assert.Equal(new[] { "Dept 1", "Dept 2" }, svc.GetDepartList("tC1").Select(d => d.DeptName));
        }

        [Fact]
        public void LogInOutRefusesWrongPasswordThenTogglesPhone()
        {
            Assert.False(svc.LogInOut("tP9", "tU3", "bad").Success);
            // The first correct call sets the phone and answers login, which puts the user on the
            // map. The same call again clears the phone and answers logout.
            Assert.Equal("login", svc.LogInOut("tP9", "tU3", "pw").Msg);
            Assert.Contains(svc.GetLastMapData("tD1"), u => u.UserId == "tU3");
            Assert.Equal("logout", svc.LogInOut("tP9", "tU3", "pw").Msg);
            Assert.DoesNotContain(svc.GetLastMapData("tD1"), u => u.UserId == "tU3");
        }

        [Fact]
        public void RoutesAndKeys()
        {
            Assert.Equal(25.1, svc.GetRouteOrderInfo("tO1").ToLat);
            // Expects the length of a 0.1° latitude change at equal longitude, 6371 × 0.1 × π/180
            // ≈ 11.12 km, to 6 decimal places.
            Assert.Equal(6371 * 0.1 * Math.PI / 180, svc.GetOrderRoute("tO1").Km, 6);
            Assert.Equal("08:50 09:50", Times(svc.GetOrderRouteByTime("2026-01-01 08:40", "tO1").Points));
            // Expects only the points in the 30 minutes after departure, here 08:20 and 08:30.
            Assert.Equal("08:20 08:30", Times(svc.GetRouteDepart30("tO1").Points));
            Assert.Null(svc.GetOrderRoute("none"));
            Assert.Equal("fn5-fg", svc.GetEncodeData("~~~~").Data);
            // "tO1" is bytes 0x74 0x4F 0x31, whose 24 bits split into the 6-bit values 29, 4, 60
            // and 49. These read d, E, 8 and x, with no padding to trim.
            Assert.Equal("dE8x", svc.GetRouteKey("tO1").Data);
            Assert.False(svc.GetRouteKey("none").Success);
        }
    }
}
