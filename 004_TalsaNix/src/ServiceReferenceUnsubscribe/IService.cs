/*
 * Declares the client contract for a remote unsubscribe-list web service over WCF. Every operation
 * is a request-reply call that returns a single string, so callers must parse or check that text
 * themselves. Several calls carry a hashCode and a language alongside their payload.
 */
using System;
using System.ServiceModel;

namespace TalsaNix.ServiceReferenceUnsubscribe
{
    /// <summary>
    /// A client endpoint in the application configuration must name this ConfigurationName, or no
    /// binding and address are found for the contract.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "ServiceReferenceUnsubscribe.IService")]
    public interface IService
    {

        /// <summary>
        /// This is the only operation that takes no arguments.
        /// </summary>
        [OperationContractAttribute(Action = "http://tempuri.org/IService/Test", ReplyAction = "http://tempuri.org/IService/TestResponse")]
        string Test();

        [OperationContractAttribute(Action = "http://tempuri.org/IService/AddRecord", ReplyAction = "http://tempuri.org/IService/AddRecordResponse")]
        string AddRecord(string owner, string sGuid, string words, string data, string language, string hashCode, bool sendEmail);

        /// <summary>
        /// Unlike AddRecord, this call also needs a password. fromDate and maxCount are passed to
        /// the service as given.
        /// </summary>
        [OperationContractAttribute(Action = "http://tempuri.org/IService/GetList", ReplyAction = "http://tempuri.org/IService/GetListResponse")]
        string GetList(string ownerEn, string password, string hashCode, System.DateTime fromDate, string mode, int maxCount);

        [OperationContractAttribute(Action = "http://tempuri.org/IService/GetAccessCode", ReplyAction = "http://tempuri.org/IService/GetAccessCodeResponse")]
        string GetAccessCode(string data, bool changeAccessCode);

        [OperationContractAttribute(Action = "http://tempuri.org/IService/SendAccessCode", ReplyAction = "http://tempuri.org/IService/SendAccessCodeResponse")]
        string SendAccessCode(string data, string language, string hashCode, bool changeAccessCode);

        [OperationContractAttribute(Action = "http://tempuri.org/IService/SendPassword", ReplyAction = "http://tempuri.org/IService/SendPasswordResponse")]
        string SendPassword(string data, string language, string hashCode, bool changePassword);

        [OperationContractAttribute(Action = "http://tempuri.org/IService/ChangeUserState", ReplyAction = "http://tempuri.org/IService/ChangeUserStateResponse")]
        string ChangeUserState(string accessCode, string language, string data);

        /// <summary>
        /// This takes one string argument and returns its result as text rather than as an int.
        /// </summary>
        [OperationContractAttribute(Action = "http://tempuri.org/IService/GetCount", ReplyAction = "http://tempuri.org/IService/GetCountResponse")]
        string GetCount(string listEn);
    }
}
