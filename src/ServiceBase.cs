/*
 * Hosts a REST endpoint over WCF's web binding and provides the shared plumbing its operations run
 * through. Init builds the binding and a WebServiceHost around this instance, and then Open and
 * Close start and stop it. BaseMethod checks that the API is enabled, decodes Basic credentials
 * against the service implementor, checks the license and the user's API role, runs the
 * operation's callback, and appends its log text to a file on a background task. Other helpers
 * sort, filter and page result lists by property name through reflection, using a quoted filter
 * expression that SplitParamters parses and Filter_List<T> combines set by set, left to right,
 * with && and ||.
 */
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;
using BelveNex.Utilities.v11;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.Text;
using System.Threading;

namespace BelveNex.Communications.Server
{

    #region OTHER CLASSES
    public static class EscapeChar
    {
        /// <summary>
        /// Doubles every single quote, so "it's" becomes "it''s". Null, empty or whitespace-only
        /// input is returned as it came in.
        /// </summary>
        public static string EscapeSingleQuotes(this string str)
        {
            if (!string.IsNullOrWhiteSpace(str))
            {
                return str.Replace(@"'", @"''");
            }
            else return str;
        }
    }
    #endregion
    
    /// <summary>
    /// The base for the REST service, hosted as a single instance. Its fields are therefore shared
    /// by every request the host serves, including concurrent ones.
    /// </summary>
    public class RESTServiceBase
    {
        /// <summary>
        /// These constants are the strings placed in Response.Result. BaseMethod compares Result
        /// against FAILURE to decide whether to log the result and info text.
        /// </summary>
        protected const string SUCCESS = "success";
        protected const string FAILURE = "failure";
        protected const string AUTHFAILURE = "unauthorized";
        protected const string APIDisabled = "API disabled";
        protected const string InvalidLicense = "invalid license";

        /// <summary>
        /// Added to m_ServicePort to get the https port in Init, so port 8080 would become 8095.
        /// </summary>
        protected const int SSL_OFFSET = 15;

        protected const int MAXRECEIVEDMESSAGESIZE_MEGABYTES = 100;

        protected const int DEFAULT_MAX_QUERYLIMIT = 100000;

        /// <summary>
        /// Supplies the user lookup, API-enabled check, license check and role check. Several
        /// methods call it without a null check, so it has to be assigned before the host takes
        /// requests.
        /// </summary>
        protected IServiceImplementor m_ServiceImplementor = null;

        protected StringBuilder m_Log = null;
        /// <summary>
        /// The target of the background log appends. The same string object is also the lock that
        /// serializes those appends within the process.
        /// </summary>
        protected string m_LogFilePathAndName = null;
		protected ServiceHost m_ServiceHost = null;
		/// <summary>
		/// Has to be set through ServicePort before Init, because Init reads it once to build the
		/// base address.
		/// </summary>
		protected int m_ServicePort = -1;
        protected string m_EventLogSourceName = "Belvenex Management Server 2022";
        protected DateTime m_LastAuthentication = DateTime.MinValue;
		/// <summary>
		/// The path segment after the port in the base address. Like the port, it is read only when
		/// Init runs.
		/// </summary>
		protected string m_URIServiceName = string.Empty;

        #region PROPERTIES
        /// <summary>
        /// Write-only. It takes effect only if it is set before Init.
        /// </summary>
        public int ServicePort
		{
			set
			{
				m_ServicePort = value;
			}
		}
		/// <summary>
		/// Write-only. Init replaces m_Log with a new StringBuilder, so a value set before Init
		/// does not survive it.
		/// </summary>
		public StringBuilder Log
		{
			set
			{
				m_Log = value;
			}
		}
		#endregion

		#region METHODS

		/// <summary>
		/// Builds the host but does not start it. Call this after the port and service name are
		/// set, and call Open afterwards.
		/// </summary>
		public void Init()
		{		
			//Reader quotas
			System.Xml.XmlDictionaryReaderQuotas readerQuota = new System.Xml.XmlDictionaryReaderQuotas();
			// 104857600 bytes is 100 × 1024 × 1024, a 100 MiB limit. The same figure caps the
			// binding's message and buffer sizes below.
			readerQuota.MaxStringContentLength = 104857600;
			readerQuota.MaxArrayLength = 104857600;
			readerQuota.MaxDepth = 32;						

			string URI;

			// The flag is set to false here, so the http address on the plain port and security
			// mode None are the branches taken.
			bool SecureTransport = false;
			if (SecureTransport == false)
				URI = string.Format("http://{0}:{1}/{2}/", "0.0.0.0", m_ServicePort, m_URIServiceName);
			else
				URI = string.Format("https://{0}:{1}/{2}/", "0.0.0.0", m_ServicePort+ SSL_OFFSET, m_URIServiceName);

			Uri _svcBaseAddress = new Uri(URI);

			

			WebHttpBinding binding = new WebHttpBinding();
			binding.MaxReceivedMessageSize = 104857600;
			// The five-part TimeSpan constructor takes days first, so this receive timeout is 24
			// days.
			binding.ReceiveTimeout = new TimeSpan(24, 0, 0, 0, 0);
			binding.ReaderQuotas = readerQuota;
			binding.MaxBufferPoolSize = int.MaxValue;
			binding.MaxBufferSize = 104857600;
			binding.MaxReceivedMessageSize = 104857600;

			// The https branch would use Basic transport credentials. Authentication is otherwise
			// done per call by reading the Authorization header in ValidateAuthorizationHeader.
			if (SecureTransport == false)
			{
				binding.Security.Mode = WebHttpSecurityMode.None;
				binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
			}
			else
			{
				binding.Security.Mode = WebHttpSecurityMode.TransportCredentialOnly;
				binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
			}

			// Passing this object instead of a type makes WCF serve every call with this one
			// instance.
			m_ServiceHost = new WebServiceHost(this, _svcBaseAddress);

			// An empty relative address puts the REST contract at the base address itself.
			m_ServiceHost.AddServiceEndpoint(typeof(IBPAManagementService_REST), binding, "");

            // Raises MaxItemsInObjectGraph to int.MaxValue on any host behavior that exposes such
            // a property, so large result graphs can be serialized. A behavior that rejects the
            // value is skipped silently.
            foreach (var behavior in m_ServiceHost.Description.Behaviors)
            {
                try
                {
                    PropertyInfo prop = behavior.GetType().GetProperty("MaxItemsInObjectGraph");

                    if (prop != null) 
                        prop.SetValue(behavior, int.MaxValue, null);
                }
                catch { }
            }


            string strLogEntry = string.Format("REST Service is bound to:    {0}", URI);
            // Writes the bound address to the system event log as an information entry.
            StringManager.GuardedWriteToEventLog(m_EventLogSourceName, strLogEntry, System.Diagnostics.EventLogEntryType.Information);

            m_Log = new StringBuilder();
        }

		/// <summary>
		/// Does nothing if Init has not created the host yet.
		/// </summary>
		public void Open()
		{
			if (m_ServiceHost != null)
				m_ServiceHost.Open();
		}

		/// <summary>
		/// Does nothing if Init never created the host.
		/// </summary>
		public void Close()
		{
			if (m_ServiceHost != null)
				m_ServiceHost.Close();
		}
		
		


		/// <summary>
		/// Each Set…Response helper writes only Result and Info. Data and any other fields on the
		/// response are left as they were.
		/// </summary>
		protected void SetInvalidLicenseResponse<T>(Response<T> theResponse)
        {
            theResponse.Result = RESTServiceBase.InvalidLicense;
            theResponse.Info = "";
        }

        protected void SetFailureResponse<T>(Response<T> theResponse, string errorText)
        {
            theResponse.Result = RESTServiceBase.FAILURE;
			theResponse.Info = errorText;
		}

		protected void SetAuthFailureResponse<T>(Response<T> theResponse)
		{
			theResponse.Result = RESTServiceBase.AUTHFAILURE;
			theResponse.Info = "Authentication Failure";
		}

		protected void SetBadParametersResponse<T>(Response<T> theResponse)
		{
			theResponse.Result = RESTServiceBase.FAILURE;
			theResponse.Info = "Bad Parameters";
		}

		protected void SetBadFilterResponse<T>(Response<T> theResponse)
		{
			theResponse.Result = RESTServiceBase.FAILURE;
			theResponse.Info = "Bad Filter Parameters";
		}

		protected void SetBadSortResponse<T>(Response<T> theResponse)
		{
			theResponse.Result = RESTServiceBase.FAILURE;
			theResponse.Info = "Bad Sort Parameters";
		}



		protected void SetUnexpectedErrorResponse<T>(Response<T> theResponse)
        {
            theResponse.Result = RESTServiceBase.FAILURE;
            theResponse.Info = "Unexpected error";
        }

		protected void SetUserUnAuthorizedReponse<T>(Response<T> theResponse)
		{
			theResponse.Result = RESTServiceBase.AUTHFAILURE;
			theResponse.Info = "The user does not have the permissions to perform this action";
		}

        

		protected void SetAPIDisabledReponse<T>(Response<T> theResponse)
        {
            theResponse.Result = RESTServiceBase.APIDisabled;
            theResponse.Info = "API is disabled";
        }

		protected void SetInvalidUserReponse<T>(Response<T> theResponse)
		{
			theResponse.Result = RESTServiceBase.FAILURE;
			theResponse.Info = "Invalid User";
		}

		/// <summary>
		/// Maps a result type to the matching Set…Response helper. Any value not listed leaves the
		/// response unchanged.
		/// </summary>
		protected void SetResponseResult<T>(Response<T> theResponse, ResponseResultTypes theResultType, string errorText)
		{
			//Set Response Result for the Response 
			switch (theResultType)
			{
				case ResponseResultTypes.Failure:
					{
						this.SetFailureResponse<T>(theResponse, errorText);
						break;
					}
				case ResponseResultTypes.UnexpectedError:
					{
						this.SetUnexpectedErrorResponse<T>(theResponse);
						break;
					}
				case ResponseResultTypes.UnAuthorized:
					{
						this.SetUserUnAuthorizedReponse<T>(theResponse);
						break;
					}
				case ResponseResultTypes.BadParameters:
					{
						this.SetBadParametersResponse<T>(theResponse);
						break;
					}
				case ResponseResultTypes.InvalidUser:
					{
						this.SetInvalidUserReponse<T>(theResponse);
						break;
					}
				case ResponseResultTypes.InvalidLicense:
					this.SetInvalidLicenseResponse<T>(theResponse);
					break;
				// UnAuthenticated produces the same "Invalid User" failure as InvalidUser.
				case ResponseResultTypes.UnAuthenticated:
					this.SetInvalidUserReponse(theResponse);
					break;

			}
		}

		/// <summary>
		/// Wraps the header check. It returns whatever ValidateAuthorizationHeader decided, and
		/// theSession is non-null only when the result is true.
		/// </summary>
		protected bool ValidateAuthenticationData(out BPAManagementServerSession theSession)
		{
            bool Result = ValidateAuthorizationHeader(out theSession);

            if (!Result)
            {
                //once the result is faults, just pause the thread so that the throughput to this API
                //will be slowed down enough that a brute force attempt will be ineffective
                Thread.Sleep(1000);
            }

            return Result;
		}

        /// <summary>
        /// Accepts only the Basic scheme. It sets HTTP 401 on every failure path, including a
        /// missing header, an HMAC header, any other scheme and any decoding error. On success it
        /// returns a new session with a fresh GUID, and no session is stored between calls.
        /// </summary>
        protected bool ValidateAuthorizationHeader(out BPAManagementServerSession theSession)
        {
            theSession = null;
            WebOperationContext ctx = WebOperationContext.Current;
            string authorization = ctx.IncomingRequest.Headers[System.Net.HttpRequestHeader.Authorization];
            if (authorization == null)
            {
                WebOperationContext.Current.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.Unauthorized;
                return false;
            }
            string _Authorization_Basic = "basic ";
            string _Authorization_HMAC = "hmac ";
            // The scheme prefix is compared case-insensitively, so both "Basic " and "basic "
            // match.
            if (authorization.ToLower().StartsWith(_Authorization_Basic) == true)
            {
                try
                {
                    // Strips the prefix and decodes the base64 payload with the system default
                    // encoding. For example, "Basic dXNlcjpwYXNz" decodes to "user:pass".
                    authorization = authorization.Substring(_Authorization_Basic.Length);
                    byte[] b = System.Convert.FromBase64String(authorization);
                    authorization = System.Text.Encoding.Default.GetString(b);
                    // Splits on every colon and uses only the first two parts. A payload with no
                    // colon throws when items[1] is read, and the catch below turns that into a
                    // 401.
                    string[] items = authorization.Split(new string[] { ":" }, StringSplitOptions.None);
                    string userName = items[0];
                    string userPwd = items[1];
                    // An unknown user and a wrong password both end in the same 401 with no
                    // further detail.
                    UserConstruct foundUser = m_ServiceImplementor.GetUserRequest(userName);
                    if (foundUser != null)
                    {
                        if (foundUser.ValidatePassword(userPwd) == true)
                        {
                            theSession = new BPAManagementServerSession();
                            theSession.SessionID = Guid.NewGuid().ToString();
                            theSession.User = foundUser;
                            return true;
                        }
                        WebOperationContext.Current.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.Unauthorized;
                        return false;
                    }
                    WebOperationContext.Current.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.Unauthorized;
                    return false;
                }
                catch (Exception)
                {
                    WebOperationContext.Current.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.Unauthorized;
                    return false;
                }
            }
            else if (authorization.ToLower().StartsWith(_Authorization_HMAC) == true)
            {
                // HMAC headers are recognized but rejected the same way as unknown schemes.
                WebOperationContext.Current.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.Unauthorized;
                return false;
            }
            WebOperationContext.Current.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.Unauthorized;
            return false;
        }

        /// <summary>
        /// Asks the service implementor on every call, so a change to the enabled state applies to
        /// the next request.
        /// </summary>
        protected bool ApiEnabled()
        {
            return m_ServiceImplementor.APIEnabled();
        }

        protected void ValidateApiStatus()
        {
        }


        /// <summary>
        /// Sorts by the property named in sortExpression, looked up by exact, case-sensitive name
        /// on the first item's runtime type. Only "ASC" and "DSC" produce output: any other
        /// direction returns an empty new list.
        /// </summary>
        protected List<T> Sort_List<T>(string sortDirection, string sortExpression, List<T> theList)
        {
            List<T> SortedList = new List<T>();
            // An empty input comes back as the same list instance, not a copy.
            if (theList.Count == 0)
                return theList;

            //Does the Object have it, if not throw exception
            PropertyInfo thePropertyInfo = theList[0].GetType().GetProperty(sortExpression);
            // Throws before any sorting starts if the first item has no property with that name.
            if (thePropertyInfo == null)
                throw new BelveNexException("Sort field not valid");

            switch (thePropertyInfo.Name)
            {
                // CompletionState is sorted in a fixed order instead of by value. Items whose
                // state matches none of the four cases below are dropped from the result.
                case "CompletionState":
                    List<T> Running, Stopped, Completed, Failed;
                    Running = new List<T>();
                    Stopped = new List<T>();
                    Failed = new List<T>();
                    Completed = new List<T>();
                    foreach (var item in theList)
                    {
                        CompletionState val = (CompletionState)thePropertyInfo.GetValue(item, null);
                        switch (val)
                        {
                            case CompletionState.Failed:
                                Failed.Add(item);
                                break;
                            case CompletionState.Running:
                                Running.Add(item);
                                break;
                            case CompletionState.Stopped:
                                Stopped.Add(item);
                                break;
                            case CompletionState.Complete:
                                Completed.Add(item);
                                break;
                            default:
                                break;
                        }
                    }

                    // ASC gives Complete, Running, Stopped, Failed. DSC gives the exact reverse,
                    // and items keep their input order inside each group.
                    if (sortDirection == "ASC")
                    {
                        SortedList.AddRange(Completed);
                        SortedList.AddRange(Running);
                        SortedList.AddRange(Stopped);
                        SortedList.AddRange(Failed);
                    }
                    else if(sortDirection == "DSC")
                    {
                        SortedList.AddRange(Failed);
                        SortedList.AddRange(Stopped);
                        SortedList.AddRange(Running);
                        SortedList.AddRange(Completed);
                    }


                    break;
                // Orders by the boxed property value, so the values must be mutually comparable.
                // OrderBy is stable, so equal values keep their input order.
                default:
                    if (sortDirection == "ASC")
                    {
                        SortedList = theList.OrderBy(n => thePropertyInfo.GetValue(n, null)).ToList();
                    }
                    else if (sortDirection == "DSC")
                    {
                        SortedList = theList.OrderByDescending(n => thePropertyInfo.GetValue(n, null)).ToList();
                    }
                    break;
            }
            return SortedList;
        }

        /// <summary>
        /// Filters a list that may mix types. It groups items by exact runtime type in first-seen
        /// order and filters each group through Filter_ListAs&lt;T&gt; with the same expression.
        /// The groups are concatenated, so items of the first type seen come before all items of
        /// the second.
        /// </summary>
        protected List<object> Filter_List_All(string FilterSets, List<object> theList)
        {
            Type requesterType = this.GetType();
            List<Type> theTypes = new List<Type>();
            List<object> AggList = new List<object>();


            foreach (var item in theList)
            {
                Type type = item.GetType();
                if (!theTypes.Contains(type))
                {
                    theTypes.Add(type);
                }
            }

            foreach (var argType in theTypes)
            {
                // Each group holds only items whose runtime type equals argType exactly, so the
                // cast inside Filter_ListAs cannot fail.
                List<object> ObjectsToFilter = theList.Where(temp => temp.GetType() == argType).ToList();
                var methodInfoA = requesterType.GetMethod("Filter_ListAs", BindingFlags.Instance | BindingFlags.NonPublic);
                var methodInfoB = methodInfoA.MakeGenericMethod(argType);

                // Reflection is needed because the element type is known only at run time. A field
                // name in FilterSets that is missing on one of the types fails the whole call.
                List<object> Result = (List<object>)methodInfoB.Invoke(this, new object[] { FilterSets, ObjectsToFilter });

                if (Result != null)
                {
                    foreach (var item in Result)
                    {
                        AggList.Add(item);
                    }
                }
            }
            return AggList;
        }

        /// <summary>
        /// Treats the whole list as the first item's runtime type. An empty list throws on
        /// theList[0], and a later item of another type makes the Cast in Filter_ListAs throw.
        /// </summary>
        protected List<object> Filter_List(string FilterSets, List<object> theList)
        {
            Type requesterType = this.GetType();
            Type argType = theList[0].GetType();
            var methodInfoA = requesterType.GetMethod("Filter_ListAs", BindingFlags.Instance | BindingFlags.NonPublic);
            var methodInfoB = methodInfoA.MakeGenericMethod(argType);

            return (List<object>)methodInfoB.Invoke(this, new object[] { FilterSets, theList });

        }

        protected List<object> Filter_ListAs<T>(string FilterSets, List<object> theList)
        {
            // Casts the object list to T so Filter_List<T> can run, then boxes the result back to
            // object for callers that only hold List<object>.
            List<T> typedList = theList.Cast<T>().ToList();
            List<T> Result = this.Filter_List<T>(FilterSets, typedList);
            return Result.Cast<object>().ToList();
        }

        /// <summary>
        /// Evaluates a filter such as "Name","contains","abc"&amp;&amp;"Age","&gt;","3". Each
        /// quoted triple is a set that yields its own matches. Sets are merged strictly left to
        /// right, with no precedence between &amp;&amp; and ||.
        /// </summary>
        protected List<T> Filter_List<T>(string FilterSets, List<T> theList)
        {

            // An empty list returns before the request URI is read.
            if (theList.Count == 0)
                return theList;
            // Replaces the bound value with the request's own filter_sets text when that text
            // extends it.
            FilterSets = FilterSetsFromRequest(FilterSets);

            List<T> Result = new List<T>();

            try
            {

                string[] LogicalOps = new string[] { "||", "&&" };

                // The split drops the operators, so their positions are recovered later from
                // SetIndex against the unsplit FilterSets.
                string[] theComplexSets = FilterSets.Split(LogicalOps, StringSplitOptions.RemoveEmptyEntries);

                // SetIndex tracks where the operator after the current set sits in FilterSets.
                int SetIndex = 0;

                //Get the type without being ambiguous
                Type objectType = theList[0].GetType();

                foreach (var theSet in theComplexSets)
                {
                    string FilterFieldName = null;
                    string FilterOperation = null;
                    string FilterValue = null;
                    // Throws if a set is not a well-formed quoted triple. The exception leaves the
                    // method through the rethrow below.
                    SplitParamters(theSet, out FilterFieldName, out FilterOperation, out FilterValue);

                    //examine the intermediate object, property of the same name ...
                    PropertyInfo SpecifiedFilterFieldInfo = objectType.GetProperty(FilterFieldName);

                    // Starts empty for each set, so an operation that adds nothing makes this set
                    // match no items.
                    List<T> InterResult = new List<T>();
                    // Operations are matched case-insensitively here, but the comparison operators
                    // in the default branch are checked against an exact list.
                    switch (FilterOperation.ToLower())
                    {
                        case "contains":
                        case "!contains":
                            // Properties that are not strings produce no matches for contains and
                            // !contains.
                            if (SpecifiedFilterFieldInfo.PropertyType == typeof(string))
                            {
                                // A value wrapped in double quotes has the quotes removed first.
                                // The test itself remains a case-insensitive substring check.
                                bool ExactMatch = FilterValue.StartsWith("\"") ? FilterValue.EndsWith("\"") : false;
                                if (ExactMatch) FilterValue = FilterValue.Substring(1, FilterValue.Length - 2);

                                foreach (var ListItem in theList)
                                {
                                    string Value = (string)SpecifiedFilterFieldInfo.GetValue(ListItem, null);
                                    // Items whose property is null are left out of both contains
                                    // and !contains.
                                    if (Value != null)
                                    {
                                        if (Value.ToLower().Contains(FilterValue.ToLower()))
                                        {
                                            if (FilterOperation.ToLower() == "contains")
                                                InterResult.Add(ListItem);
                                        }
                                        else
                                        {
                                            if (FilterOperation.ToLower() == "!contains")
                                                InterResult.Add(ListItem);
                                        }
                                    }
                                }
                            }
                            break;
                        case "in":
                        case "!in":
                            break;
                        // Handles comparison operators for enum, DateTime and other property
                        // types.
                        default:
                            // The operation is written into the expression, so only a comparison
                            // is taken; the value goes in as a parameter.
                            if (!new[] { "=", "==", "!=", "<>", "<", ">", "<=", ">=" }.Contains(FilterOperation))
                                throw new BelveNexException("Filter operation not valid");
                            // Strips one pair of surrounding double quotes, but only when both are
                            // present. For every property type, "5" becomes 5, while a value with
                            // only a leading quote keeps it.
                            if (SpecifiedFilterFieldInfo.PropertyType == typeof(string))
                            {
                                bool ExactMatch = FilterValue.StartsWith("\"") ? FilterValue.EndsWith("\"") : false;
                                if (ExactMatch) FilterValue = FilterValue.Substring(1, FilterValue.Length - 2);
                            }
                            else
                            {
                                if (FilterValue.StartsWith("\"") && FilterValue.EndsWith("\""))
                                    FilterValue = FilterValue.Substring(1, FilterValue.Length - 2);
                            }

                            //Special Case: CompletionState and Completion State
                            if (SpecifiedFilterFieldInfo.PropertyType.BaseType == typeof(Enum))
                            {
                                // Enum properties are compared through their integer value. The
                                // filter value therefore has to be numeric, and only = and !=
                                // match anything; other operators leave this set empty.
                                foreach (var ListItem in theList)
                                {
                                    // Unboxing to int works only when the enum's underlying type
                                    // is int.
                                    int iValue = (int)SpecifiedFilterFieldInfo.GetValue(ListItem, null);
                                    switch (FilterOperation)
                                    {
                                        case "=":
                                            if (iValue == int.Parse(FilterValue)) InterResult.Add(ListItem);
                                            break;
                                        case "!=":
                                            if (iValue != int.Parse(FilterValue)) InterResult.Add(ListItem);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                //Special Case: Date Times
                                string Filter = string.Empty;
                                // The value always goes to the dynamic query as argument @0 or @1
                                // and is never spliced into the expression text.
                                object[] FilterArguments = { FilterValue };
                                if (SpecifiedFilterFieldInfo.PropertyType == typeof(DateTime))
                                {
                                    // If TryParse succeeds it overwrites this initial value.
                                    DateTime theDateTime = InfoManager.GetMinDateTime();
                                    // A date that does not parse matches nothing; the set is still counted.
                                    if (!DateTime.TryParse(FilterValue, out theDateTime))
                                    {
                                        break;
                                    }
                                    FilterValue = "@0";
                                    // @1 is the last millisecond of the same second. For example,
                                    // 10:15:30 gives @0 = 10:15:30.000 and @1 = 10:15:30.999.
                                    FilterArguments = new object[] { theDateTime, theDateTime.AddMilliseconds(999D) };
                                    // When the value has no milliseconds, it is taken to mean the
                                    // whole second. = becomes the range @0..@1, != becomes outside
                                    // that range, > compares against @1 (after the second), and <=
                                    // against @1 (up to its end). < and >= still use @0.
                                    if (theDateTime.Millisecond == 0)
                                    {
                                        string FilterValue2 = "@1";
                                        if (FilterOperation == "=")
                                            Filter = string.Format("{0} >= {1} AND {0} <= {2}", FilterFieldName, FilterValue, FilterValue2);
                                        else if (FilterOperation == "!=")
                                            Filter = string.Format("{0} < {1} OR {0} > {2}", FilterFieldName, FilterValue, FilterValue2);
                                        else if (FilterOperation == ">")
                                            FilterValue = FilterValue2;
                                        else if (FilterOperation == "<=")
                                            FilterValue = FilterValue2;
                                    }
                                }
                                else
                                {
                                    // Converts non-string values to the property's type with the
                                    // invariant culture, so "3.5" parses the same on every server
                                    // locale. A value that cannot convert throws, and the
                                    // exception leaves the method.
                                    if (SpecifiedFilterFieldInfo.PropertyType != typeof(string))
                                        FilterArguments[0] = Convert.ChangeType(FilterValue, SpecifiedFilterFieldInfo.PropertyType, System.Globalization.CultureInfo.InvariantCulture);
                                    FilterValue = "@0";
                                }

                                // A filter built above for the DateTime range cases is kept. Every
                                // other case gets the plain "Field op @0" form, for example "Age >
                                // @0".
                                if (Filter == string.Empty)
                                    Filter = string.Format("{0} {1} {2}", FilterFieldName, FilterOperation, FilterValue);
                                


                                try
                                {
                                    // Runs the text predicate through System.Linq.Dynamic.Core
                                    // over the in-memory list, with FilterArguments bound to @0
                                    // and @1.
                                    var iQueryable = theList.AsQueryable().Where(Filter, FilterArguments);
                                    // "it" selects each item itself, so the Cast<T> recovers the
                                    // original objects.
                                    var result = iQueryable.Select("it");

                                    InterResult = result.Cast<T>().ToList();
                                }
                                catch (Exception x)
                                {
                                    throw x;
                                }
                            }
                            break;
                    }


                    //Use | and & to determine how to incrementally build the result
                    if (SetIndex != 0)
                    {
                        // For the second set, SetIndex equals the first set's length. In
                        // "A"…"1"&&"B"…, that index points at the first '&' between the sets.
                        if (FilterSets[SetIndex] == '&')
                        {
                            // && keeps only Result items that are also in this set's matches. The
                            // index steps back after RemoveAt so no item is skipped.
                            for (int i = 0; i < Result.Count; i++)
                            {
                                T theItem = Result[i];
                                if (!InterResult.Contains(theItem))
                                {
                                    Result.RemoveAt(i); i--;
                                }
                            }
                        }
                        // || adds this set's matches that Result does not already contain.
                        // Matching uses Equals, so for classes without an override it compares
                        // references.
                        if (FilterSets[SetIndex] == '|')
                        {
                            foreach (var theItem in InterResult)
                            {
                                if (!Result.Contains(theItem))
                                    Result.Add(theItem);
                            }
                        }
                    }
                    else
                    {
                        Result = InterResult;
                        // Subtracting 2 here cancels the +2 below. After the first set, SetIndex
                        // is exactly that set's length.
                        SetIndex -= 2;
                    }

                    // Moves past this set and its two-character operator to reach the next
                    // operator.
                    SetIndex += theSet.Length + 2;
                }
            }
            catch (Exception x)
            {
                throw x;
            }

            return Result;
        }

        /// <summary>
        /// Mono's query binding cuts a query value at its first '=', so the filter "Name","=","a"
        /// arrives as "Name",". This reads filter_sets again from the request URI, and keeps the
        /// bound value unless the URI's value extends it.
        /// </summary>
        protected static string FilterSetsFromRequest(string FilterSets)
        {
            try
            {
                // Reads the raw query string and URL-decodes the first filter_sets parameter whose
                // value starts with the bound value. A null bound value takes the first such
                // parameter.
                foreach (string thePart in WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri.Query.TrimStart('?').Split('&'))
                {
                    if (!thePart.StartsWith("filter_sets=", StringComparison.OrdinalIgnoreCase))
                        continue;
                    string theValue = System.Net.WebUtility.UrlDecode(thePart.Substring("filter_sets=".Length));
                    // For example, a bound value "Name"," with URI text "Name","=","a" returns the
                    // URI text. A value that does not start with the bound text is ignored.
                    if (FilterSets == null || theValue.StartsWith(FilterSets))
                        return theValue;
                }
            }
            catch (Exception) { }
            // Any exception, such as having no current request context, keeps the bound value.
            return FilterSets;
        }

        /// <summary>
        /// Parses a set such as "Name","contains","abc" into its three parts. The set must start
        /// with a double quote, and each part is a quoted string whose inner quotes are escaped as
        /// \". Malformed input throws a plain Exception.
        /// </summary>
        protected static void SplitParamters(string Set, out string FilterFieldName, out string FilterOperation, out string FilterValue)
        {
            // Leading whitespace before the first quote fails this check.
            int loc = Set.IndexOf("\"");
            if (loc != 0) throw new Exception();

            int QuoteIndex = loc;

            // LastChar is the character before each quote found, and the loops below use it to
            // decide whether the quote ends the part.
            char LastChar;
            do
            {
                // Skips quotes preceded by a backslash and stops at the first unescaped quote.
                QuoteIndex = Set.IndexOf("\"", QuoteIndex + 1);
                if (QuoteIndex < 0) throw new Exception();

                LastChar = Set[QuoteIndex - 1];
            }
            while (LastChar.Equals('\\'));

            // Takes the text between the quotes and unescapes \" to ".
            FilterFieldName = Set.Substring(loc + 1, QuoteIndex - 1 - loc);
            FilterFieldName = FilterFieldName.Replace("\\\"", "\"");

            // Searches for the comma only from the closing quote onward, so commas inside a quoted
            // part are never taken as separators.
            int loc2 = Set.IndexOf(",", QuoteIndex);
            if (loc2 < 0) throw new Exception();

            loc = Set.IndexOf("\"", loc2);
            if (loc < 0) throw new Exception();
            QuoteIndex = loc;

            // For example, for the value part "\"abc\"" the loop skips the two escaped quotes and
            // stops at the last one. The part then unescapes to "abc", which the exact-match
            // handling later reduces to abc.
            do
            {
                QuoteIndex = Set.IndexOf("\"", QuoteIndex + 1);
                if (QuoteIndex < -1) throw new Exception();
                LastChar = Set[QuoteIndex - 1];
            }
            while (LastChar.Equals('\\'));

            // The operation keeps its case here, and Filter_List<T> lower-cases it only for the
            // contains checks.
            FilterOperation = Set.Substring(loc + 1, QuoteIndex - 1 - loc);
            FilterOperation = FilterOperation.Replace("\\\"", "\"");

            loc2 = Set.IndexOf(",", QuoteIndex);
            if (loc2 < 0) throw new Exception();

            loc = Set.IndexOf("\"", loc2);
            if (loc < 0) throw new Exception();
            QuoteIndex = loc;

            do
            {
                QuoteIndex = Set.IndexOf("\"", QuoteIndex + 1);
                if (QuoteIndex < -1) throw new Exception();
                LastChar = Set[QuoteIndex - 1];
            }
            while (LastChar.Equals('\\'));

            // Any text after the value's closing quote is ignored.
            FilterValue = Set.Substring(loc + 1, QuoteIndex - 1 - loc);
            FilterValue = FilterValue.Replace("\\\"", "\"");


        }

        /// <summary>
        /// Returns one page, and fills PagingData with the full size, the requested start, and the
        /// number of items actually returned. A negative start or a non-positive size returns the
        /// whole list unchanged.
        /// </summary>
        protected List<T> Page_List<T>(int PageStartIndex, int PageSize, List<T> theList, out Paging PagingData)
        {
            List<T> newList = theList;

            if (PageStartIndex > -1 && PageSize > 0)
            {
                newList = new List<T>();
                // Clamps the end to the list length. With start 20, size 10 and 25 items, this
                // returns items 20 to 24 and reports PageSize 5 and TotalSetSize 25.
                int MaxSetIndex = Math.Min(PageStartIndex + PageSize, theList.Count);
                // A start at or past the end gives an empty page.
                for (int i = PageStartIndex; i < MaxSetIndex; i++)
                {
                    newList.Add(theList[i]);
                }
            }

            PagingData = new Paging();

            PagingData.TotalSetSize = theList.Count;
            PagingData.PageStartIndex = PageStartIndex;
            // PageSize records the returned count, not the requested size.
            PagingData.PageSize = newList.Count;

			return newList;
        }


        #endregion
        /// <summary>
        /// All Operations of the service should use this method to validate the session parameter and to 
        /// set other common response attributes
        /// </summary>
        /// <param name="Logging">Call back for logging from the operation</param>
        /// <param name="DoWork">Call back to do operations work</param>
        protected Response<T> BaseMethod<T>(Action<StringBuilder> Logging, Action<Response<T>, Session> DoWork)
        {
            // The same response object goes to every Set…Response helper and then to DoWork, so
            // DoWork fills in Data and Result.
            Response<T> theResponse = new Response<T>();
            StringBuilder LogEntry = new StringBuilder();

            try
            {
                // The duration is logged only when DoWork completes. Each early exit below stops
                // the watch without logging its time.
                var stopWatch = new System.Diagnostics.Stopwatch();
                stopWatch.Restart();

                //call the log call back
                Logging(LogEntry);


                //Check to see if the API is still enabled
                if (m_ServiceImplementor.APIEnabled() == false)
                {
                    // The gates run in this order: API enabled (403), credentials (401, with the
                    // delay on failure), license (402), and API role. Only the role failure leaves
                    // the status code untouched.
                    WebOperationContext.Current.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.Forbidden;
                    this.SetAPIDisabledReponse(theResponse);

                    stopWatch.Stop();
                    LogEntry.AppendFormat("Call aborted: API disabled\r\n");
                    return theResponse;
                }
                //Check to see if the authentication parameters are valid
                BPAManagementServerSession theSession;
                // Runs after the API-enabled check, so a disabled API answers at once without the
                // one-second failure delay.
                if (!ValidateAuthenticationData(out theSession))
                {
                    this.SetAuthFailureResponse(theResponse);

                    stopWatch.Stop();
                    LogEntry.AppendFormat("Call aborted: Authentication failed\r\n");
                    return theResponse;
                }

                //Check License registration
                if (m_ServiceImplementor.IsValidAPILicense() == false)
                {
                    WebOperationContext.Current.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.PaymentRequired;
                    this.SetInvalidLicenseResponse(theResponse);

                    stopWatch.Stop();
                    LogEntry.AppendFormat("Call aborted: invalid license\r\n");
                    return theResponse;
                }

                //Check to see if user's role is API User or Admin role
                if (m_ServiceImplementor.IsValidAPIUser(theSession.User.Username) == false)
                {
                    // The session from the credential check supplies the username checked here, so
                    // this check must stay after authentication.
                    this.SetUserUnAuthorizedReponse(theResponse);

                    stopWatch.Stop();
                    LogEntry.AppendFormat("Call aborted: unAuthorized user\r\n");
                    return theResponse;
                }


                //call the DoWork call back
                DoWork(theResponse, theSession);

                // For example, a 12 ms call logs "Duration: 12 ms".
                stopWatch.Stop();
                LogEntry.AppendFormat("Duration: {0} ms\r\n", stopWatch.ElapsedMilliseconds);

                // Result and Info are logged only for the FAILURE code. Success and other codes
                // log just the duration.
                if (theResponse.Result == RESTServiceBase.FAILURE)
                {
                    LogEntry.AppendFormat("Result: {0}\r\n", theResponse.Result);
                    LogEntry.AppendFormat("Info: {0}\r\n", theResponse.Info);
                }
            }
            catch (Exception x)
            {
                // Any exception from the callbacks or checks is written in full to the event log,
                // while the client sees only "Unexpected error".
                StringManager.GuardedWriteToEventLog(m_EventLogSourceName, x.ToString(), System.Diagnostics.EventLogEntryType.Error);
                LogEntry.AppendFormat("Call aborted: Unexpected error. See the Windows Event Log for more details.\r\n");

                SetUnexpectedErrorResponse(theResponse);
                return theResponse;
            }
            finally
            {
                // Runs on every exit path, including the early returns and the exception path, so
                // each call appends its log text exactly once.
                WriteToFileEx(LogEntry);
            }

            return theResponse;
        }



        /// <summary>
        /// Appends the entry text on a thread-pool task and returns without waiting. Callers must
        /// not change Entry after calling, because it is read later on the task.
        /// </summary>
        protected void WriteToFileEx(StringBuilder Entry)
        {
            System.Threading.Tasks.Task t = System.Threading.Tasks.Task.Factory.StartNew(
                () => 
                {
                    string Log = Entry.ToString();
                    // Locking on the path string serializes appends from concurrent tasks in this
                    // process. File errors are discarded.
                    lock (m_LogFilePathAndName)
                    {
                        try
                        {
                            System.IO.File.AppendAllText(m_LogFilePathAndName, Log);
                        }
                        catch (Exception) { }
                    }
                }
               );
        }

        /// <summary>
        /// Works like WriteToFileEx but writes a local timestamp line before the entry.
        /// </summary>
        protected void WriteToFile(StringBuilder Entry)
        {
            System.Threading.Tasks.Task t = System.Threading.Tasks.Task.Factory.StartNew(
                () =>
                {
                    string Log = Entry.ToString();
                    lock (m_LogFilePathAndName)
                    {
                        try
                        {
                            System.IO.File.AppendAllText(m_LogFilePathAndName, string.Format("\r\n{0}\r\n", DateTime.Now));
                            System.IO.File.AppendAllText(m_LogFilePathAndName, Log);
                        }
                        catch (Exception) { }
                    }
                }
               );
        }
        protected void WriteToLog(StringBuilder Entry)
        {
        }

        /// <summary>
        /// Returns DateTime.MinValue for null, empty or whitespace-only input. Other text that does
        /// not parse throws FormatException.
        /// </summary>
        protected DateTime ParseDateTimeAsString(string DateTimeAsString)
        {
            DateTime Result = DateTime.MinValue;

            if (!string.IsNullOrWhiteSpace(DateTimeAsString))
            {
                // SpecifyKind only relabels the value and does not shift the clock time, so
                // "10:00" stays 10:00 and is marked as UTC.
                Result = DateTime.Parse(DateTimeAsString);
                //these dates are assumed to be sent as UTC so therefore force it to be represented as UTC
                Result = DateTime.SpecifyKind(Result, DateTimeKind.Utc);
            }

            return Result;
        }

        /// <summary>
        /// Answers without going through BaseMethod, so it skips the API-enabled, credential,
        /// license and role checks.
        /// </summary>
        public Response<SystemInfo> GetSystemInfo()
        {
            Response<SystemInfo> theResponse = new Response<SystemInfo>();
            StringBuilder LogEntry = new StringBuilder();
            try
            {
                var stopWatch = new System.Diagnostics.Stopwatch();
                stopWatch.Restart();

                // Writes its own timestamp header into the log entry, because WriteToFileEx does
                // not add one.
                LogEntry.AppendLine();
                LogEntry.AppendFormat("{0}\r\n", DateTime.Now);
                LogEntry.AppendLine("GetSystemInfo (/info/get)");

                SystemInfo newSystemInfo = new SystemInfo();
                newSystemInfo.Product = "BelveNex BPA Server";
                newSystemInfo.Version = "22.1.0.64";

                TimeZoneInfo localZone = TimeZoneInfo.Local;
                DateTime now = DateTime.Now;
                // The offset is computed for the current moment, so it reflects daylight saving in
                // force now. A zone five hours behind UTC gives "-05:00:00".
                TimeSpan offset = localZone.GetUtcOffset(now);
                newSystemInfo.ServerUTCOffset = offset.ToString();

                theResponse.Data = newSystemInfo;
                theResponse.Result = RESTServiceBase.SUCCESS;

                stopWatch.Stop();
                LogEntry.AppendFormat("Duration: {0} ms\r\n", stopWatch.ElapsedMilliseconds);
            }
            catch (Exception x) 
            {
                throw x;
            }
            finally
            {
                // Runs whether or not building the response threw, so the partial log entry is
                // still written.
                WriteToFileEx(LogEntry);
                WriteToLog(LogEntry);
            }
            return theResponse;
        }
    }
}
