/*
 * Holds the app-wide state of a delivery client app and the calls it makes to its backend.
 * InitializeSettings opens a local SQLite file and reloads the saved session, user info, shipment
 * summary and client list. It must run before anything touches DB or UserData, because neither is
 * created anywhere else. Every backend call except GetClientsList goes through CallAPI, which
 * builds on CurrentClient.BaseUrl, adds the token, language and client id headers, and returns the
 * raw body only on HTTP 200. Public wrappers turn that body into a model or report failure as
 * false, null or an error response; LoginAPI and LogoutAPI also rewrite the local tables and
 * notification subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using TelriNor.Interface;
using TelriNor.Models;
using TelriNor.Models.Pickups;
using TelriNor.ViewModels;
using Newtonsoft.Json;
using Plugin.FirebasePushNotification;
using RestSharp;
using SQLite;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Resource = TelriNor.Resources.AppResources;

namespace TelriNor.Shared
{
    /// <summary>
    /// Tells the Xamarin linker to keep every member, so members reached only through reflection or
    /// binding are not stripped from release builds.
    /// </summary>
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public static class Main
    {
        /// <summary>
        /// The selected backend: BaseUrl prefixes every endpoint, ApiVersion picks which versioned
        /// call runs, and ClientID is sent as the ApplicationID header.
        /// </summary>
        public static Client CurrentClient { get; set; } = new Client();

        /// <summary>
        /// Backing field for TokenFCM; it starts null, so V4UpdateTokenFCM bails out until a token
        /// has been set.
        /// </summary>
        static string tokenFCM = null!;

        public static string fldName = "";

        public static string SyncFusionLic = "YOUR_SYNCFUSION_LICENSE_KEY";
        /// <summary>
        /// Same namespace the Resource alias points to, kept as a string for lookups that take a
        /// resource name.
        /// </summary>
        public static string ResourceId = "TelriNor.Resources.AppResources";

        /// <summary>
        /// Filled from the local Client table in InitializeSettings and replaced wholesale by
        /// GetClientsList on a successful fetch.
        /// </summary>
        public static Clients clients { get; set; } = null!;

        public static CultureInfo currentCulture = null!;

        /// <summary>
        /// Fire-and-forget: the toast task is not awaited and lasts 3000 ms. Any exception, for
        /// example when no MainPage exists yet, is swallowed, so callers can use this from error
        /// paths.
        /// </summary>
        public static void ShowToast(string Message)
        {
            try
            {
                Application.Current.MainPage.DisplayToastAsync(Message, 3000);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Matches any single non-digit character, so replacing matches with an empty string keeps
        /// only the digits.
        /// </summary>
        private static readonly Regex digitsOnly = new Regex(@"[^\d]");

        public static string CleanPhone(string phone)
        {
            return digitsOnly.Replace(phone, "");
        }

        /// <summary>
        /// Keeps only the characters char.IsDigit accepts, which includes non-ASCII Unicode digits,
        /// unlike the \d-based CleanPhone.
        /// </summary>
        static string GetNumbers(string input)
        {
            return new string(input.Where(c => char.IsDigit(c)).ToArray());
        }

        /// <summary>
        /// Normalizes a number for dialing. Null or empty gives an empty string. Otherwise "+"
        /// becomes the "00" international prefix, all non-digits are dropped, and a leading 0 is
        /// added if one is missing. For example, "+44 20" becomes "004420", and "123-45" becomes
        /// "012345".
        /// </summary>
        public static string ConfigPhoneNumber(string Tel)
        {
            if (Tel == null)
                Tel = "";

            if (Tel == "")
                return Tel;

            // This has to come before CleanPhone, because the cleaning would otherwise strip the
            // "+" and lose the international prefix.
            Tel = Tel.Replace("+", "00");
            Tel = CleanPhone(Tel);
            if (!Tel.StartsWith("0"))
                Tel = "0" + Tel;
            return Tel;
        }

        /// <summary>
        /// An empty result after normalizing is reported with a toast instead of being passed to
        /// the dialer. Dialer failures also end up as toasts, so this never throws to the caller.
        /// </summary>
        public static void PlacePhoneCall(string number)
        {
            number = ConfigPhoneNumber(number);
            if (string.IsNullOrWhiteSpace(number))
            {
                ShowToast("Number was null or white space");
                return;
            }

            try
            {
                PhoneDialer.Open(number);
            }
            catch (System.ArgumentNullException)
            {
                ShowToast("Number was null or white space");
            }
            catch (Xamarin.Essentials.FeatureNotSupportedException)
            {
                ShowToast("Phone Dialer is not supported on this device");
            }
            catch (Exception ex)
            {
                ShowToast(ex.Message);
            }
        }

        public static void GetClientDebug()
        {
           

        }

        /// <summary>
        /// Runs the RestSharp request synchronously inside an async method, so the caller blocks
        /// until it finishes. The JSON body is mapped straight onto Clients. It returns true only
        /// for HTTP 200 with a non-null body, and any exception returns false.
        /// </summary>
        public static async Task<bool> GetClientsList(string url)
        {
            try
            {

                var client = new RestClient(url);
                var request = new RestRequest();
                IRestResponse<Clients> restResponse = client.Execute<Clients>(request);

                if (restResponse == null || restResponse.StatusCode != HttpStatusCode.OK)
                {
                    return false;
                }

                // This overwrites the list loaded from the database. A later non-200 response
                // leaves the previous value in place, because the method returns before reaching
                // this line.
                clients = restResponse.Data;

                return clients != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The setter ignores an unchanged value and the empty string. Any other new value is
        /// stored and then pushed to the server through UpdateTokenFCM. That call is started
        /// without awaiting, so the setter returns before the upload finishes and its result is not
        /// seen.
        /// </summary>
        public static string TokenFCM
        {
            get => tokenFCM;
            set
            {
                if ((tokenFCM != value) && (value != ""))
                {
                    tokenFCM = value;
                    UpdateTokenFCM();
                }
            }
        }

        /// <summary>
        /// Sends the token only when a BaseUrl is set and a user is logged in, with UserInfo and
        /// Session loaded. Otherwise it returns false at once.
        /// </summary>
        public static async Task<bool> UpdateTokenFCM()
        {
            if (CurrentClient.BaseUrl == null || CurrentClient.BaseUrl == "")
            {
                return false;
            }

            if (UserData == null || UserData.UserInfo == null || UserData.Session == null)
            {
                return false;
            }

            //Save the TokenFCM
            var Result = CurrentClient.ApiVersion switch
            {
                4 => await V4UpdateTokenFCM(),
                5 => await V4UpdateTokenFCM(),
                _ => false,
            };
            return Result;
        }

        /// <summary>
        /// Only API version 5 supports pickups. Other versions get an error response instead of a
        /// network call, so callers always receive a SavePickupResponse to inspect.
        /// </summary>
        public static async Task<SavePickupResponse> SavePickupFreeAPI(Pickup pickup)
        {
            return (CurrentClient.ApiVersion == 5) ? await V5SavePickupFreeAPI(pickup) : new SavePickupResponse { HasError = true, ErrorMsg = "Invalid version" };
        }

        public static async Task<SavePickupResponse> SavePickupAPI(Pickup pickup)
        {
            return (CurrentClient.ApiVersion == 5) ? await V5SavePickupAPI(pickup) : new SavePickupResponse { HasError = true, ErrorMsg = "Invalid version" };
        }

        /// <summary>
        /// Posts the token with UserID 0. The user is identified by the AccessToken header that
        /// CallAPI adds from the session. Success means only that the server answered 200.
        /// </summary>
        private static async Task<bool> V4UpdateTokenFCM()
        {
            try
            {
                //Save the TokenFCM
                if (UserData == null)
                {
                    return false;
                }

                if (TokenFCM == null)
                {
                    return false;
                }

                V4ClientUser NewTokenFCM = new V4ClientUser
                {
                    UserID = 0,
                    TokenFCM = TokenFCM
                };

                var URL = CurrentClient.BaseUrl + "ClientUsers/V4/UpdateTokenFCM";
                var Result = await CallAPI(URL, NewTokenFCM, MethodTypes.POST);

                return Result != null;

            }

            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Sent as the Language header by CallAPI, which swaps an empty value for "en".
        /// </summary>
        public static string CurrentLanguage { get; set; }

        //Public variables
        public static ShipmentInfo ShipmentInfo { get; set; }
        public static FreeInfo FreeInfo { get; set; }
        public static UserData UserData { get; set; }
        public static SQLiteConnection DB { get; set; }
        public static string RepoClientUrl { get; set; }
        public static int CompanyID { get; set; }
        public static string BackgroundUrl { get; set; }
        public static string LogoUrl { get; set; }

        /// <summary>
        /// Backing field for HasNotifications; the setter below raises HasNotificationsChanged
        /// after each assignment.
        /// </summary>
        static bool hasNotifications;
        public static event EventHandler HasNotificationsChanged;

        public static bool HasNotifications
        {
            get => hasNotifications;

            set
            {
                hasNotifications = value;

                // Raised on every assignment, even when the value is unchanged, with a null sender
                // and null args, so handlers must read HasNotifications themselves.
                HasNotificationsChanged?.Invoke(null, null);
            }
        }

        /// <summary>
        /// Shared HTTP helper. The response body is returned as a string only on HTTP 200, and any
        /// other status gives null. Network and serialization exceptions are rethrown, so each
        /// public wrapper needs its own catch.
        /// </summary>
        private static async Task<object> CallAPI(string url, object contents, MethodTypes method)
        {
            try
            {
                // A null contents serializes to the JSON literal null. GET and DELETE never send
                // this body.
                var serializedObject = JsonConvert.SerializeObject(contents);
                StringContent httpContent = new StringContent(serializedObject, Encoding.UTF8, "application/json");

                // A new HttpClient per call keeps headers from leaking between requests, since
                // they are added to DefaultRequestHeaders.
                HttpClient client = new HttpClient();

                // UserData must already exist, which InitializeSettings or LoginAPI ensures.
                // Without a session, the call goes out with no AccessToken header, which suits the
                // Free endpoints.
                if (UserData.Session != null)
                {
                    client.DefaultRequestHeaders.Add("AccessToken", UserData.Session.AccessToken);
                }


                // Only the empty string is replaced. The replacement is written back to
                // CurrentLanguage, so later calls see "en" too.
                if (CurrentLanguage == "")
                {
                    CurrentLanguage = "en";
                }

                client.DefaultRequestHeaders.Add("Language", CurrentLanguage);
                client.DefaultRequestHeaders.Add("ApplicationID", CurrentClient.ClientID.ToString());

                // Starts as a 400 so that a method value with no matching case falls through to a
                // null result instead of a null response.
                var Response = new HttpResponseMessage(HttpStatusCode.BadRequest);

                switch (method)
                {
                    case MethodTypes.GET:
                        {
                            Response = await client.GetAsync(url);
                            break;
                        }

                    case MethodTypes.POST:
                        {
                            Response = await client.PostAsync(url, httpContent);
                            break;
                        }

                    case MethodTypes.PUT:
                        {
                            Response = await client.PutAsync(url, httpContent);
                            break;
                        }

                    case MethodTypes.DELETE:
                        {
                            Response = await client.DeleteAsync(url);
                            break;
                        }
                }

                return Response.StatusCode == HttpStatusCode.OK ? await Response.Content.ReadAsStringAsync() : null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        
        }

        /// <summary>
        /// Each table is created in its own try, so one failure does not stop the remaining tables.
        /// Errors are dropped silently, and a missing table then surfaces later as failed queries.
        /// </summary>
        public static void CreateLocalDB()
        {
            try
            {
                DB.CreateTable<Session>();
            }
            catch (Exception) { }

            try
            {
                DB.CreateTable<UserInfo>();
            }
            catch (Exception) { }

            try
            {
                DB.CreateTable<MainSummary>();
            }
            catch (Exception) { }

            try
            {
                DB.CreateTable<PaymentData>();
            }
            catch (Exception) { }

            try
            {
                DB.CreateTable<ReturnedReason>();
            }
            catch (Exception) { }

            try
            {
                DB.CreateTable<Notification>();
            }
            catch (Exception) { }

            try
            {
                DB.CreateTable<Client>();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Startup initializer. It creates empty UserData and clients first so later code can rely
        /// on them even if loading fails. It then opens DispatchClient.db under the app data folder
        /// and reloads whatever was saved at the last login.
        /// </summary>
        public static bool InitializeSettings()
        {
            try
            {
                UserData = new UserData();
                clients = new Clients();

                string dbPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DispatchClient.db");
                DB = new SQLiteConnection(dbPath, true);

                CreateLocalDB();

                try
                {
                    // FirstOrDefault gives null when the table is empty, so a fresh install ends
                    // with a null Session and UserInfo, which UpdateTokenFCM treats as logged out.
                    UserData.Session = DB.Table<Session>().FirstOrDefault();
                }
                catch (Exception) { }

                try
                {
                    UserData.UserInfo = DB.Table<UserInfo>().FirstOrDefault();
                }
                catch (Exception) { }

                try
                {
                    // Each load sits in its own try, so an exception here only leaves this part
                    // unset; the other loads still run.
                    UserData.ShimpmentsSummary.MainSummary = DB.Table<MainSummary>().FirstOrDefault();
                }
                catch (Exception) { }

                try
                {
                    UserData.ShimpmentsSummary.Payments = DB.Table<PaymentData>().FirstOrDefault();
                }
                catch (Exception) { }

                try
                {
                    // AddRange appends to the existing lists, which are empty right after the new
                    // objects above, so each saved row appears once.
                    UserData.ShimpmentsSummary.ReturnedReasons.AddRange(DB.Table<ReturnedReason>());
                }
                catch (Exception) { }

                try
                {
                    clients.ClientsList.AddRange(DB.Table<Client>());
                }
                catch (Exception) { }

                // Reaching this line means the connection opened. Failures while loading
                // individual tables do not change the true result.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void SendNotification(string Title, string Body)
        {
            // Resolves the platform's INotification implementation through DependencyService to
            // show a local notification.
            DependencyService.Get<INotification>().CreateNotification(Title, Body);
        }

        /// <summary>
        /// Push topic subscription. Plugin errors are swallowed, so a failed subscribe is silent.
        /// </summary>
        public static void Subscribe(string ChannelID)
        {
            try
            {
                CrossFirebasePushNotification.Current.Subscribe(ChannelID);
            }
            catch (Exception) { }
        }

        public static void UnSubscribe(string ChannelID)
        {
            try
            {
                CrossFirebasePushNotification.Current.Unsubscribe(ChannelID);
            }
            catch (Exception) { }
        }

        public static void UnSubscribeAll()
        {
            try
            {
                CrossFirebasePushNotification.Current.UnsubscribeAll();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Posts a sign-up to the Free endpoint. The anonymous object picks out only the listed
        /// Customer fields, keeping their property names in the JSON. A null body, an
        /// undeserializable result or an exception all come back as a SaveCustomerResponse with
        /// HasError set.
        /// </summary>
        public static async Task<SaveCustomerResponse> SaveCustomerAPI(Customer signUp)
        {
            string URL = CurrentClient.BaseUrl + "Free/V2/SaveCustomer";

            try
            {
                var Contents = new { signUp.CustomerID, signUp.Name, signUp.Notes, signUp.ContactPerson, signUp.ContactNo1, signUp.ContactNo2, signUp.ContactNo3, signUp.Address1, signUp.Address2, signUp.UserName, signUp.Password, signUp.Email, signUp.CashPayment, signUp.BankPayment, signUp.BankName, signUp.BankAccount, signUp.SwiftCode, signUp.MonthlyAWBs };

                object Result = await CallAPI(URL, Contents, MethodTypes.POST);

                if (Result == null)
                {
                    return new SaveCustomerResponse { HasError = true, ErrorMsg = Resource.Main_Error_Unkown };
                }

                var SavecustomerResponse = JsonConvert.DeserializeObject<SaveCustomerResponse>(Result.ToString());

                return SavecustomerResponse ?? new SaveCustomerResponse { HasError = true, ErrorMsg = Resource.Main_Error_Unkown };
            }
            catch (Exception ex)
            {
                return new SaveCustomerResponse { HasError = true, ErrorMsg = ex.Message };
            }
        }

        /// <summary>
        /// Free endpoint, meaning one that does not depend on a login: the same eight pickup fields
        /// as V5SavePickupAPI, posted without needing a session.
        /// </summary>
        public static async Task<SavePickupResponse> V5SavePickupFreeAPI(Pickup pickup)
        {
            string URL = CurrentClient.BaseUrl + "Free/V5/SavePickup";

            try
            {
                var Contents = new { pickup.NumberOfAWBs, pickup.PickupAddress, pickup.ContactPerson, pickup.Phone, pickup.PickupDate, pickup.ProductID, pickup.CityID, pickup.Notes };

                object Result = await CallAPI(URL, Contents, MethodTypes.POST);

                if (Result == null)
                {
                    return new SavePickupResponse { HasError = true, ErrorMsg = Resource.Main_Error_Unkown };
                }

                var savePickupResponse = JsonConvert.DeserializeObject<SavePickupResponse>(Result.ToString());

                return savePickupResponse ?? new SavePickupResponse { HasError = true, ErrorMsg = Resource.Main_Error_Unkown };
            }
            catch (Exception ex)
            {
                return new SavePickupResponse { HasError = true, ErrorMsg = ex.Message };
            }
        }

        /// <summary>
        /// Logged-in variant, identical payload, but sent to the ClientUsers endpoint, which relies
        /// on the session token CallAPI attaches.
        /// </summary>
        public static async Task<SavePickupResponse> V5SavePickupAPI(Pickup pickup)
        {
            string URL = CurrentClient.BaseUrl + "ClientUsers/V5/SavePickup";

            try
            {
                var Contents = new { pickup.NumberOfAWBs, pickup.PickupAddress, pickup.ContactPerson, pickup.Phone, pickup.PickupDate, pickup.ProductID, pickup.CityID, pickup.Notes };

                object Result = await CallAPI(URL, Contents, MethodTypes.POST);

                if (Result == null)
                {
                    return new SavePickupResponse { HasError = true, ErrorMsg = Resource.Main_Error_Unkown };
                }

                var savePickupResponse = JsonConvert.DeserializeObject<SavePickupResponse>(Result.ToString());

                return savePickupResponse ?? new SavePickupResponse { HasError = true, ErrorMsg = Resource.Main_Error_Unkown };
            }
            catch (Exception ex)
            {
                return new SavePickupResponse { HasError = true, ErrorMsg = ex.Message };
            }
        }

        /// <summary>
        /// Posts the credentials and deserializes the body into UserData. On success it replaces
        /// each local table with the new rows, subscribes to the user's topic and pushes the FCM
        /// token. A null body, or any exception including a missing Session in the reply, gives
        /// false.
        /// </summary>
        public static async Task<bool> LoginAPI(string username, string password)
        {
            string url = CurrentClient.BaseUrl + "ClientUsers/V4/Login";

            try
            {
                var contents = new { Username = username, Password = password };

                object result = await CallAPI(url, contents, MethodTypes.POST);

                if (result == null)
                {
                    return false;
                }
                else
                {
                    // UserData is replaced here, before validation. An exception in the steps
                    // below returns false but leaves this new object in place.
                    UserData = JsonConvert.DeserializeObject<UserData>(result.ToString());

                    //Validate the User
                    if (UserData != null)
                    {
                        // The username and password are kept on the Session row that is saved
                        // below, so they are read back by InitializeSettings on the next start.
                        UserData.Session.Username = username;
                        UserData.Session.Password = password;

                        // Each table is cleared before insert, so it holds exactly the current
                        // user's rows. Only ReturnedReason holds more than one row.
                        DB.DeleteAll<Session>();
                        DB.Insert(UserData.Session);

                        DB.DeleteAll<UserInfo>();
                        DB.Insert(UserData.UserInfo);

                        DB.DeleteAll<MainSummary>();
                        DB.Insert(UserData.ShimpmentsSummary.MainSummary);

                        DB.DeleteAll<PaymentData>();
                        DB.Insert(UserData.ShimpmentsSummary.Payments);

                        DB.DeleteAll<ReturnedReason>();
                        DB.InsertAll(UserData.ShimpmentsSummary.ReturnedReasons);

                        // Topic name is the company id and client id joined by a dot: CompanyID 7
                        // and ClientID 42 give "7.42".
                        Subscribe(CompanyID + "." + UserData.UserInfo.ClientID.ToString());

                        // Started without awaiting, so the login result does not depend on the
                        // token upload.
                        UpdateTokenFCM();

                        return true;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends a PUT with a null body. Local state is cleared only after the server answers 200;
        /// otherwise the user stays logged in locally.
        /// </summary>
        public static async Task<bool> LogoutAPI()
        {
            string url = CurrentClient.BaseUrl + "ClientUsers/Logout";

            try
            {
                object result = await CallAPI(url, null, MethodTypes.PUT);

                if (result == null)
                {
                    return false;
                }

                // A fresh empty UserData, not null, so later calls that read UserData.Session do
                // not throw.
                UserData = new UserData();

                DB.DeleteAll<Session>();
                DB.DeleteAll<UserInfo>();
                DB.DeleteAll<MainSummary>();
                DB.DeleteAll<PaymentData>();
                DB.DeleteAll<ReturnedReason>();

                // The saved client list is also cleared, but the in-memory clients list is left as
                // it was.
                DB.DeleteAll<Client>();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The AWB is appended to the path as given. On success the result is stored in the shared
        /// ShipmentInfo property, not returned, and true reports that it was set.
        /// </summary>
        public static async Task<bool> GetShipmentDetailsAPI(string AWB)
        {
            string url = CurrentClient.BaseUrl + "ClientUsers/V4/GetShipmentDetails/" + AWB;

            try
            {
                // The empty object is serialized but never sent, because CallAPI ignores contents
                // for GET.
                var contents = new { };

                object result = await CallAPI(url, contents, MethodTypes.GET);

                if (result == null)
                {
                    return false;
                }

                ShipmentInfo = JsonConvert.DeserializeObject<ShipmentInfo>(result.ToString());

                return ShipmentInfo != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Posts the inquiry filter and deserializes the shipment list. The result is discarded,
        /// and null returned, if UserData has been cleared in the meantime. The three methods below
        /// follow the same pattern with other endpoints.
        /// </summary>
        public static async Task<ShipmentInfos> GetShipmentsAll(ShipmentInquiry shipmentInquiry)
        {
            string url = CurrentClient.BaseUrl + "ClientUsers/V4/GetShipmentsAll";

            try
            {
                var contents = shipmentInquiry;

                object result = await CallAPI(url, contents, MethodTypes.POST);

                if (result == null)
                {
                    return null;
                }

                var shipmentinfos = JsonConvert.DeserializeObject<ShipmentInfos>(result.ToString());

                return UserData != null ? shipmentinfos : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static async Task<ShipmentInfos> GetShipmentsDelivered(ShipmentInquiry shipmentInquiry)
        {
            string url = CurrentClient.BaseUrl + "ClientUsers/V4/GetShipmentsDelivered";

            try
            {
                var contents = shipmentInquiry;

                object result = await CallAPI(url, contents, MethodTypes.POST);

                if (result == null)
                {
                    return null;
                }

                ShipmentInfos shipmentinfos = JsonConvert.DeserializeObject<ShipmentInfos>(result.ToString());

                return UserData != null ? shipmentinfos : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static async Task<ShipmentInfos> GetShipmentsReturned(ShipmentInquiry shipmentInquiry)
        {
            string url = CurrentClient.BaseUrl + "ClientUsers/V4/GetShipmentsReturned";

            try
            {
                var contents = shipmentInquiry;

                object result = await CallAPI(url, contents, MethodTypes.POST);

                if (result == null)
                {
                    return null;
                }

                ShipmentInfos shipmentinfos = JsonConvert.DeserializeObject<ShipmentInfos>(result.ToString());

                return UserData != null ? shipmentinfos : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static async Task<ShipmentInfos> GetShipmentsProcessing(ShipmentInquiry shipmentInquiry)
        {
            string url = CurrentClient.BaseUrl + "ClientUsers/V4/GetShipmentsProcessing";

            try
            {
                var contents = shipmentInquiry;

                object result = await CallAPI(url, contents, MethodTypes.POST);

                if (result == null)
                {
                    return null;
                }

                var shipmentinfos = JsonConvert.DeserializeObject<ShipmentInfos>(result.ToString());

                return UserData != null ? shipmentinfos : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Fetched once per run: after a successful load the cached FreeInfo is returned as true
        /// without a network call. A failed fetch leaves it null, so the next call tries again.
        /// </summary>
        public static async Task<bool> GetFreeInfo()
        {
            if ((CurrentClient == null) || (CurrentClient.BaseUrl == ""))
            {
                return false;
            }

            if (FreeInfo != null)
            {
                return true;
            }

            string url = CurrentClient.BaseUrl + "Free/V4/GetFreeInfo";

            try
            {
                var contents = new { };

                object result = await CallAPI(url, contents, MethodTypes.GET);

                if (result == null)
                {
                    return false;
                }

                FreeInfo = JsonConvert.DeserializeObject<FreeInfo>(result.ToString());


                return FreeInfo != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Posts with no body and returns the deserialized list. Both a non-200 response and an
        /// exception give null, so callers cannot tell them apart.
        /// </summary>
        public static async Task<NotificationList> V5GetActiveNotifications()
        {
            string url = CurrentClient.BaseUrl + "ClientUsers/V5/GetActiveNotifications";

            try
            {
                object result = await CallAPI(url, null, MethodTypes.POST);

                if (result == null)
                {
                    return null;
                }

                var notificationList = JsonConvert.DeserializeObject<NotificationList>(result.ToString());

                return notificationList;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The serial is placed in the path. True means only that the server answered 200; the body
        /// is not read.
        /// </summary>
        public static async Task<bool> V5DismissNotification(int Serial)
        {
            string url = CurrentClient.BaseUrl + "ClientUsers/V5/DismissNotification/" + Serial.ToString();

            try
            {
                object result = await CallAPI(url, null, MethodTypes.POST);

                if (result == null)
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a fresh summary without updating UserData or the local MainSummary and
        /// PaymentData tables.
        /// </summary>
        public static async Task<ShimpmentsSummary> V5GetShipmentsSummary()
        {
            string url = CurrentClient.BaseUrl + "ClientUsers/V5/GetShipmentsSummary";

            try
            {
                object result = await CallAPI(url, null, MethodTypes.GET);

                if (result == null)
                {
                    return null;
                }

                var shipmentsSummary = JsonConvert.DeserializeObject<ShimpmentsSummary>(result.ToString());

                return shipmentsSummary;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Selects which HttpClient verb CallAPI uses.
        /// </summary>
        enum MethodTypes
        {
            GET,
            POST,
            PUT,
            DELETE
        }
    }
}
