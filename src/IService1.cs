/*
 * Declares the contract of a WCF service. Every operation except the first two is exposed as an
 * HTTP GET endpoint that returns bare JSON. Each templated operation takes the query-string
 * variables named in its UriTemplate and binds them to string parameters of the same name,
 * matching by name rather than by position in the URL. Results use classes from the GeoWcfLibrary
 * namespaces. CompositeType is the only data contract defined here, and only the untemplated
 * sample operation uses it. Service1 implements every operation by forwarding to a helper object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using GeoWcfLibrary.ordroute;
using GeoWcfLibrary;
using GeoWcfLibrary.basic;
namespace GeoWcf
{
    /// <summary>
    /// Template variable names must match the parameter names of their method, otherwise the host
    /// fails when the endpoint is opened. Renaming a parameter or a template variable therefore
    /// changes or breaks the wire contract, not just the code.
    /// </summary>
    [ServiceContract]
    public interface IService1
    {
        /// <summary>
        /// This operation and the next carry no WebGet attribute, so they get no query-string
        /// template here. How they are reached depends on the endpoint configuration.
        /// </summary>
        [OperationContract]
        string GetData(int value);

        [OperationContract]
        CompositeType GetDataUsingDataContract(CompositeType composite);

        /// <summary>
        /// With the Bare body style, the returned list goes out as a top-level JSON array instead
        /// of being wrapped in an object named after the operation. A GET has no body, so input
        /// comes only from the ordId query value. If ordId is left out of the request, it reaches
        /// the method as null.
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetGeoNearAadByOrd?ordId={ordId}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<GeoData> GetGeoNearAadByOrd(string ordId);

        /// <summary>
        /// Same result shape as GetGeoNearAadByOrd, looked up by proNo instead of ordId. This
        /// ByOrd/ByPro pairing repeats for the Arr, Km and OrderData operations below.
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetGeoNearAadByPro?proNo={proNo}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<GeoData> GetGeoNearAadByPro(string proNo);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetGeoNearArrByOrd?ordId={ordId}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<GeoData> GetGeoNearArrByOrd(string ordId);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetGeoNearArrByPro?proNo={proNo}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<GeoData> GetGeoNearArrByPro(string proNo);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetKmGeoDataByOrd?ordId={ordId}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<GeoData> GetKmGeoDataByOrd(string ordId);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetKmGeoDataByPro?proNo={proNo}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<GeoData> GetKmGeoDataByPro(string proNo);

        /// <summary>
        /// Both variables bind by name, so ?proNo=..&amp;aId=.. matches just as well. Leaving one
        /// out passes null for that parameter.
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetGeoDataAfterOrderByPro?aId={aId}&proNo={proNo}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<GeoData> GetGeoDataAfterOrderByPro(string aId,string proNo);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetOrderDataByOrd?ordId={ordId}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        OrderData GetOrderDataByOrd(string ordId);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetOrderDataByPro?proNo={proNo}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        OrderData GetOrderDataByPro(string proNo);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetOrderInfo?aId={aId}&proNo={proNo}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        OrderData GetOrderInfo(string aId,string proNo);

        /// <summary>
        /// The template treats the single data value as one opaque string, for this operation and
        /// the daily-log operations below. Characters such as &amp; or = inside it must be
        /// URL-encoded, or they split the query and the value arrives cut short.
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetGeoHotSpot?data={data}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<GeoHotSpot> GetGeoHotSpot(string data);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetDailyLog?data={data}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<DailyLogObj> GetDailyLog(string data);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetDailyLogSum?data={data}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<DailyLogSumObj> GetDailyLogSum(string data);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetDailySumTime?data={data}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<DailySumTimeObj> GetDailySumTime(string data);

        /// <summary>
        /// The only daily operation that takes custId alongside data. custId is also the sole input
        /// of GetDepartList.
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetDDailySumTime?custId={custId}&data={data}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<DDailySumTimeObj> GetDDailySumTime(string custId,string data);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetDepartList?custId={custId}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<DepartObj> GetDepartList(string custId);

        /// <summary>
        /// The template has no query part, so the method takes no arguments and returns whatever
        /// list its implementation builds.
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetCustomerList"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<CustomerObj> GetCustomerList();

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetLastMapData?deptid={deptid}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<MapData> GetLastMapData(string deptid);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetOrderMapData?deptid={deptid}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<MapDataOrder> GetOrderMapData(string deptid);

        /// <summary>
        /// Returns a single object rather than a list, so clients receive a JSON object instead of
        /// an array.
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetDeptLocation?deptid={deptid}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        DeptLocation GetDeptLocation(string deptid);        
       

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetRouteOrderInfo?ord={ord}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        RouteOrd GetRouteOrderInfo(string ord);

        /// <summary>
        /// startTime is bound as a plain string. The template enforces no format, so any date
        /// format is fixed by the implementation behind this contract.
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetOrderRouteByTime?startTime={startTime}&ord={ord}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        RouteObj GetOrderRouteByTime(string startTime, string ord);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetOrderRoute?ord={ord}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        RouteObj GetOrderRoute(string ord);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetRouteDepart30?ord={ord}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        RouteObj GetRouteDepart30(string ord);

        /// <summary>
        /// All three values arrive through the query string of a GET. Result is the shared response
        /// type also returned by GetRouteKey and GetEncodeData.
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json,
            UriTemplate = "/LogInOut?phone={phone}&user={user}&pswd={pswd}")]
        Result LogInOut(string phone,string user, string pswd);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetRouteKey?data={data}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        Result GetRouteKey(string data);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetEncodeData?data={data}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        Result GetEncodeData(string data);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetOrderInfoB?proNo={proNo}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        OrderData GetOrderInfoB(string proNo);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetLocAroundDestination?proNo={proNo}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<GeoData> GetLocAroundDestination(string proNo);

        /// <summary>
        /// frdt and todt are plain strings bound by name alongside id. The template checks neither
        /// their format nor whether one comes before the other.
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare
            , UriTemplate = "/GetGpsDataList?id={id}&frdt={frdt}&todt={todt}"
            , RequestFormat = WebMessageFormat.Json
            , ResponseFormat = WebMessageFormat.Json)]
        List<GpsData> GetGpsDataList(string id, string frdt, string todt);
    }


    /// <summary>
    /// Only members marked DataMember cross the wire, and the serializer reads and writes them
    /// through the public properties below.
    /// </summary>
    [DataContract]
    public class CompositeType
    {
        /// <summary>
        /// DataContractSerializer creates instances without running field initializers. A
        /// deserialized CompositeType whose message omits a member therefore holds false or null,
        /// not these defaults; the defaults apply only to objects built with new.
        /// </summary>
        bool boolValue = true;
        string stringValue = "Hello ";

        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }
    }    
}
