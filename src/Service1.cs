/*
 * Implements each operation of the IService1 contract as a pass-through. Each method creates a new
 * helper object, calls one of its methods with the request arguments unchanged, and returns that
 * result for WCF to serialize. Several operations share a helper type: DataPro serves the Km,
 * OrderData, GpsData and destination operations, DataPro2 the four Near operations, DataProMap the
 * three deptid operations, and RoutePro the route, key and encode operations. No state is kept
 * between calls, so requests do not depend on one another or on call order.
 */
using GeoWcfLibrary;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using GeoWcfLibrary.ordroute;
using GeoWcfLibrary.basic;
namespace GeoWcf
{
    /// <summary>
    /// The class has no fields, so concurrent calls share nothing through it; any sharing happens
    /// inside the helpers.
    /// </summary>
    public class Service1 : IService1
    {

        public string GetData(int value)
        {
            return string.Format("You entered: {0}", value);
        }

        /// <summary>
        /// Mutates and returns the same instance. For an object with BoolValue true and StringValue
        /// "Hello ", the result is "Hello Suffix"; when BoolValue is false, the object comes back
        /// unchanged. A null argument throws ArgumentNullException, which WCF turns into a fault
        /// for the caller.
        /// </summary>
        public CompositeType GetDataUsingDataContract(CompositeType composite)
        {
            if (composite == null)
            {
                throw new ArgumentNullException("composite");
            }
            if (composite.BoolValue)
            {
                composite.StringValue += "Suffix";
            }
            return composite;
        }

        /// <summary>
        /// Whatever the helper returns, including null or an empty list, is passed back without
        /// inspection.
        /// </summary>
        public List<GeoData> GetKmGeoDataByOrd(string ordId)
        {
            DataPro pro = new DataPro();
            List<GeoData> re = pro.GetKmGeoDataListByOrdId(ordId);
            return re;
        }

        public List<GeoData> GetKmGeoDataByPro(string proNo) 
        {
            DataPro pro = new DataPro();
            List<GeoData> re = pro.GetKmGeoDataListByOrdNo(proNo);
            return re;
        }

        /// <summary>
        /// Arguments are forwarded in the same aId, proNo order the template declares. Both are
        /// strings, so swapping them here would compile and silently swap the lookups.
        /// </summary>
        public List<GeoData> GetGeoDataAfterOrderByPro(string aId, string proNo)
        {
            DataPro pro = new DataPro();
            List<GeoData> re = pro.GetGeoDataListAfterOrderByOrdNo(aId, proNo);
            return re;
        }

        public OrderData GetOrderDataByOrd(string ordId)
        {
            DataPro pro = new DataPro();
            OrderData re = pro.GetOrderDataByOrd(ordId);
            return re;
        }

        public OrderData GetOrderDataByPro(string proNo)
        {
            DataPro pro = new DataPro();
            OrderData re = pro.GetOrderDataByPro(proNo);
            return re;
        }

        public OrderData GetOrderInfo(string aId, string proNo)
        {
            DataPro pro = new DataPro();
            OrderData re = pro.GetOrderInfo(aId, proNo);
            return re;
        }

        /// <summary>
        /// The four Near operations use DataPro2 rather than DataPro and keep the contract's
        /// ByOrd/ByPro split.
        /// </summary>
        public List<GeoData> GetGeoNearAadByOrd(string ordId)
        {
            DataPro2 pro = new DataPro2();
            List<GeoData> re = pro.GetGeoNearAadByOrd(ordId);
            return re;
        }

        public List<GeoData> GetGeoNearAadByPro(string proNo)
        {
            DataPro2 pro = new DataPro2();
            List<GeoData> re = pro.GetGeoNearAadByPro(proNo);
            return re;
        }

        public List<GeoData> GetGeoNearArrByOrd(string ordId)
        {
            DataPro2 pro = new DataPro2();
            List<GeoData> re = pro.GetGeoNearArrByOrd(ordId);
            return re;
        }

        public List<GeoData> GetGeoNearArrByPro(string proNo)
        {
            DataPro2 pro = new DataPro2();
            List<GeoData> re = pro.GetGeoNearArrByPro(proNo);
            return re;
        }

        public List<GeoHotSpot> GetGeoHotSpot(string data)
        {
            DataProHotSpot pro = new DataProHotSpot();
            List<GeoHotSpot> re = pro.GetGeoHotSpot(data);
            return re;
        }

        public List<DailyLogObj> GetDailyLog(string data)
        {
            DailyLogDataPro pro = new DailyLogDataPro();
            List<DailyLogObj> re = pro.GetList(data);
            return re;
        }

        public List<DailyLogSumObj> GetDailyLogSum(string data) 
        {
            DailyLogSumPro pro = new DailyLogSumPro();
            List<DailyLogSumObj> re = pro.GetList(data);
            return re;
        }

        /// <summary>
        /// GetDailySumTime and GetDDailySumTime share DailySumTimePro but call different methods,
        /// GetList and GetSumTimeList, which return different result types.
        /// </summary>
        public List<DailySumTimeObj> GetDailySumTime(string data) 
        {
            DailySumTimePro pro = new DailySumTimePro();
            List<DailySumTimeObj> re = pro.GetList(data);
            return re;
        }

        public List<DDailySumTimeObj> GetDDailySumTime(string custId, string data)
        {
            DailySumTimePro pro = new DailySumTimePro();
            List<DDailySumTimeObj> re = pro.GetSumTimeList(custId, data);
            return re;
        }

        public List<DepartObj> GetDepartList(string custId)
        {
            DepartListPro pro = new DepartListPro();
            List<DepartObj> re = pro.GetList(custId);
            return re;
        }

        public List<CustomerObj> GetCustomerList()
        {
            CustomerListPro pro = new CustomerListPro();
            List<CustomerObj> re = pro.GetList();
            return re;
        }

        public List<MapData> GetLastMapData(string deptid)
        {
            DataProMap pro = new DataProMap();
            List<MapData> re = pro.GetLastMapData(deptid);
            return re;
        }

        public List<MapDataOrder> GetOrderMapData(string deptid)
        {
            DataProMap pro = new DataProMap();
            List<MapDataOrder> re = pro.GetOrderMapData(deptid);
            return re;
        }

        public DeptLocation GetDeptLocation(string deptid)
        {
            DataProMap pro = new DataProMap();
            DeptLocation re = pro.GetDeptLocation(deptid);
            return re;
        }  

        public RouteOrd GetRouteOrderInfo(string ord)
        {
            RoutePro pro = new RoutePro();
            RouteOrd re = pro.GetRouteOrderInfo(ord);
            return re;
        }


        /// <summary>
        /// startTime reaches RoutePro as the raw query string, with no parsing here.
        /// </summary>
        public RouteObj GetOrderRouteByTime(string startTime, string ord)
        {
            RoutePro pro = new RoutePro();
            RouteObj re = pro.GetOrderRouteByTime(startTime, ord);
            return re;
        }

        public RouteObj GetOrderRoute(string ord)
        {
            RoutePro pro = new RoutePro();
            RouteObj re = pro.GetOrderRoute(ord);
            return re;
        }

        public RouteObj GetRouteDepart30(string ord) 
        {
            RoutePro pro = new RoutePro();
            RouteObj re = pro.GetRouteDepart30(ord);
            return re;
        }

        /// <summary>
        /// The three query values go to User.Check in phone, user, pswd order, and its Result is
        /// returned as is.
        /// </summary>
        public Result LogInOut(string phone,string user, string pswd)
        {
            User obj = new User();
            Result re = obj.Check(phone, user, pswd);
            return re;
        }

        /// <summary>
        /// GetRouteKey and GetEncodeData both pass the raw data string to RoutePro, the same helper
        /// type used by the route operations above.
        /// </summary>
        public Result GetRouteKey(string data) 
        {
            RoutePro pro = new RoutePro();
            Result re = pro.GetRouteKey(data);
            return re;
        }

        public Result GetEncodeData(string data) 
        {
            RoutePro pro = new RoutePro();
            Result re = pro.GetEncodeData(data);
            return re;
        }

        public OrderData GetOrderInfoB(string proNo)
        {
            DataPro pro = new DataPro();
            OrderData re = pro.GetOrderInfoB(proNo);
            return re;
        }

        public List<GeoData> GetLocAroundDestination(string proNo)
        {
            DataPro pro = new DataPro();
            List<GeoData> re = pro.GetLocAroundDestination(proNo);
            return re;
        }

        /// <summary>
        /// id, frdt and todt go through unchanged; this layer checks neither their range nor their
        /// format.
        /// </summary>
        public List<GpsData> GetGpsDataList(string id, string frdt, string todt) 
        {
            DataPro pro = new DataPro();
            List<GpsData> re = pro.GetGpsDataList(id, frdt, todt);
            return re;
        }
    }
}
