/*
 * Holds shared names and numbers for the JSON protocol between client and server: header field
 * keys, request and response field keys, top-level JSON section names, result codes and a channel
 * status enum. The fields are public static and not readonly, so any code can reassign them at
 * runtime. Client-side failure codes are negative longs. Server codes are ints grouped by range,
 * with 100 to 111 for request-level failures and 200 to 206 for business results, where 200 is
 * success.
 */
using UnityEngine;

public class ProtocolConst {
    #region header 常数
    //20160701开始, 头为 v1  大小写无关
    public static int PROTOCOL_VERSION = 100;

    // too的版本
    public static string HEADER_CLIENT_VERSION = "v";
    // 元数据版本(meta data)
    public static string HEADER_META_VERSION = "mv";
    // 客户端类型
    public static string HEADER_CLIENT = "ct";
    // 客户端的登录凭证session key
    public static string HEADER_SESSION_KEY = "sk";
    // 请求序列号
    public static string HEADER_COUNTER = "st";
    // 应用ID
    public static string HEADER_APP_ID = "aid";
    // 语言
    public static string HEADER_LANGUAGE = "lang";
    // user key
    public static string HEADER_UK = "uk";
    // 平台
    public static string HEADER_PLATFORM = "pf";
    // 是否有通知的header
    public static string HEADER_NOTIFY = "notify";
    // 错误码
    public static string HEADER_ERROR_CODE = "errCode";
    // 服务器取数据的时间
    public static string HEADER_TS = "ts";

    /// <summary>
    /// Requests and responses use the same "method" key, so one name serves both directions.
    /// </summary>
    public static string REQUEST_METHOD = "method";

    public static string RESPONSE_METHOD = "method";
    // 返回码 retCode
    public static string RESPONSE_CODE = "retCode";
    // 错误信息补充字段
    public static string RESPONSE_EXTRA_MESSAGE = "extraMsg";
    #endregion
    #region 客户端<->TOO 通信协议 constants

    // 请求使用的JSON协议
    public static string RC_JSON_HEADER = "header";

    public static string RC_JSON_EVENTS = "events";

    // 返回使用的JSON协议
    public static string RC_JSON_RESULTS = "results";



    /// <summary>
    /// These four codes are declared long, unlike the int codes below, and because they are
    /// negative they cannot clash with any server code listed here.
    /// </summary>
    public static long RC_DEFAULT_ERROR = -1;

    public static long RC_NETWORK_ERROR = -2;

    public static long RC_TIMEOUT_ERROR = -3;

    public static long RC_SERVER_ERROR = -4;


    /*******以下是too请求使用的错误码***********/
    public static int RC_G_UNCAUGHT_EXCEPTION = 100; // too发生异常

    public static int RC_G_REQUEST_STREAM_ERROR = 101; // 请求流获取错误

    public static int RC_G_RESPONSE_STREAM_ERROR = 102; // 返回流获取错误

    public static int RC_G_ILLEGAL_PARAMS_ERROR = 103; // 非法参数错误

    public static int RC_G_CHECKSUM_ERROR = 104; // 校验错误

    public static int RC_G_P_VERSION_ERROR = 105; // 协议版本过低错误

    public static int RC_G_CLIENT_OR_META_ERROR = 106; // 请求的客户端版本或者元数据版本错误

    public static int RC_G_DATA_EXPIRED = 107; // TGW时间窗口超时

    public static int RC_G_USER_INVALID = 108; // session不存在，或者无权限

    public static int RC_G_USER_BANED = 109; // 用户被封停

    public static int RC_G_UK_INVALID = 110; // uk不存在，或者无权限

    public static int RC_G_SERVER_MAINTAIN = 111; // 服务器维护

    /*******以下是业务流程使用的错误码***********/
    public static int RC_F_SUCCESS_CODE = 200; // 操作成功

    public static int RC_F_OPERATION_UNKNOWN = 201; // 未知操作类型错误

    public static int RC_F_ILLEGAL_ARGUMENT = 202; // 参数验证错误

    public static int RC_F_OPERATION_DISCARD = 203; // 操作失败

    public static int RC_F_OPERATION_NO_SUCH_AUTHORITY = 204; // 无操作权限

    public static int RC_F_METHOD_FORBIDDEN = 205; // 操作被禁止

    public static int RC_F_RUNTIME_EXCEPTION = 206; // 通用数据库类错误，包含主从切换、版本数据异常





    #endregion

    /// <summary>
    /// Each value is set explicitly, so casting the stored number back gives the same status, with
    /// 0 meaning success.
    /// </summary>
    public enum ChannelStatus {
        SUCCESSED = 0,
        ERROR = 1,
        OVER_TIME = 2,
        }
}
