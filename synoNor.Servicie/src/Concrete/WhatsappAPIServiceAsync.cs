/*
 * Sends scheduled report messages for one entity to an HTTP messaging endpoint, either as
 * filled-in text templates or, in PendingInward and PendingJobWorkStatus, as exported report files
 * passed to SendWhatsappFile. Every send method starts the same way: it decrypts the entity's
 * stored licence to get a message limit and reads the endpoint URL and bearer token from
 * GetAPIData. It then loads its report data and recipients from WhatsappAPIDataProvider. The
 * text-template methods then either send one test message to the number in the request, or walk
 * the user list, re-checking the sent-message count before each user and logging each outcome with
 * InsertWhatsappMessage_Log. Four instance fields hold the current recipient, and the outer catch
 * of the first five send methods logs against them. The last two methods turn provider tables into
 * lists of dictionaries.
 */
using AutoMapper;
using DAL;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using CommonUtilities;
using synoNor.Common;
using synoNor.Common.Scheduler;
using Newtonsoft.Json.Linq;
using Reports;
using ReportViewer;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Implements IWhatsappAPIServiceAsync on top of ServiceBase. Each send method returns a single
    /// HttpResponseMessage: the response for the last recipient it handled, or a default response
    /// when nothing was sent. It never returns a per-recipient summary, so callers must read the
    /// message log to see individual outcomes.
    /// </summary>
    public class WhatsappAPIServiceAsync : ServiceBase, IWhatsappAPIServiceAsync
    {
        private ProductionDataProvider _ProductionDataProvider;
        /// <summary>
        /// Source of every database read in this class (licence row, sent-message count, recipient
        /// list, endpoint settings, report rows, server path) and the target of every message log
        /// row the class writes.
        /// </summary>
        private WhatsappAPIDataProvider _WhatsappAPIDataProvider;
        /// <summary>
        /// Handed to ReportFactory.GetReport when PendingInward and PendingJobWorkStatus build the
        /// report they export and send.
        /// </summary>
        private DataProviderFactory _DataProviderFactory;

        /// <summary>
        /// Decryption key for the LicenceKey column. Every send method passes it to
        /// DotNetExtensions.Decrypt before splitting the decrypted text on underscores to find the
        /// message limit.
        /// </summary>
        public const string key = "<ENCRYPTION_KEY>";


        /// <summary>
        /// These four fields hold the current recipient while a send loop runs. Because they belong
        /// to the instance rather than a method, the outer catch of the first five send methods
        /// logs whichever recipient was set last, and the values remain from one call to the next
        /// on the same instance. In test mode only mobileNo is assigned, so the other three keep
        /// whatever an earlier call left in them.
        /// </summary>
        string userName = string.Empty;
        string mobileNo = string.Empty;
        string templateName = string.Empty;
        string templateId = string.Empty;
        /// <summary>
        /// Keeps the data provider and the factory and passes the mapper to ServiceBase. Nothing is
        /// loaded here, so every send method reads its own licence, endpoint settings and
        /// recipients on each call.
        /// </summary>
        public WhatsappAPIServiceAsync(IMapper mapper, WhatsappAPIDataProvider whatsappAPIDataProvider, DataProviderFactory dataProviderFactory) : base(mapper)
        {
            _WhatsappAPIDataProvider = whatsappAPIDataProvider;
            _DataProviderFactory = dataProviderFactory;
        }

        /// <summary>
        /// Sends the yday_production_summary template with five production figures taken from the
        /// first row of the YesterdaysProduction table. With obj.IsTest it sends one message to
        /// obj.MobileNo addressed to "Sir" and returns without writing a log row. Otherwise it
        /// sends to each configured user within the licence limit and logs every attempt.
        /// </summary>
        public async Task<HttpResponseMessage> YesterdaysProduction(GetWhatsappAPIRequest obj)
        {
            // Starts as a default response, status 200 with no reason phrase. It is returned
            // unchanged when the licence yields no limit, when the test-mode limit is already
            // reached, when the user list is empty, or when every user is skipped by the limit
            // check.
            HttpResponseMessage response = new HttpResponseMessage();
            try
            {
                // Message limit taken from the licence. It stays 0 when there is no licence row or
                // the key is empty, and a value of 0 skips all sending below.
                int totalCount = 0;
                var dtCheckLicence = await _WhatsappAPIDataProvider.GetCount(obj.EntityId);

                // Only the first licence row is looked at. Its LicenceKey must turn into a
                // non-empty string, so a DBNull cell (which prints as "") counts as no licence.
                if (dtCheckLicence != null && dtCheckLicence.Rows.Count > 0 && !string.IsNullOrEmpty(dtCheckLicence.Rows[0]["LicenceKey"].ToString()))
                {
                    string licencekey = dtCheckLicence.Rows[0]["LicenceKey"].ToString();
                    // Surrounding whitespace is trimmed before decryption, so stray spaces in the
                    // stored value do not reach Decrypt.
                    licencekey = DotNetExtensions.Decrypt(licencekey.Trim(), key);
                    // The decrypted text is split on '_' and index 6, the seventh field, becomes
                    // the limit. With fewer than seven fields the index throws
                    // IndexOutOfRangeException. A non-numeric field makes Convert.ToInt32 throw
                    // FormatException. Neither is an HttpRequestException, so both leave the
                    // method instead of reaching the catch below.
                    var parts = licencekey.Split('_');
                    totalCount = Convert.ToInt32(parts[6]);
                }
                
                // A limit of zero or less ends the method here, returning the default response
                // with no log row.
                if (totalCount > 0)
                {
                    // Recipients for the request's configuration, read with Guid.Empty and 0 as
                    // the other two arguments. The columns used below are UserName, MobileNo,
                    // WhatsappHeader and TemplateId. The list is loaded even in test mode, where
                    // it is not used.
                    var dtUserList = await _WhatsappAPIDataProvider.GetUserList(obj.WhatsappConfigId, Guid.Empty, 0);

                    // Production figures for the entity. Only row 0 is ever read, so any further
                    // rows have no effect on the message.
                    var dt = await _WhatsappAPIDataProvider.YesterdaysProduction(obj.EntityId);
                    // Endpoint settings. Only the first row is read, so the entity needs at least
                    // one row with API, Token and KPISendwith0ValOn columns, or the Rows[0]
                    // lookups throw.
                    var dtAPIData = await _WhatsappAPIDataProvider.GetAPIData(obj.EntityId);

                    string api = dtAPIData.Rows[0]["API"].ToString();
                    string token = dtAPIData.Rows[0]["Token"].ToString();
                    // When this flag is the string "1", the template is still sent when the
                    // production table is null or empty, with every figure set to "0". Any other
                    // value, including an empty cell, means no rows gives NotFound instead.
                    string KPISendwith0ValOn = Convert.ToString(dtAPIData.Rows[0]["KPISendwith0ValOn"]);

                    // Test mode sends once to the number supplied in the request and returns
                    // before the user loop.
                    if (obj.IsTest)
                    {
                        // The limit is checked once against the current sent-message count. For
                        // example, with a limit of 10, a count of 9 passes (10 > 9) but a count of
                        // 10 sends nothing and returns the default response.
                        var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(obj.EntityId);

                        if (totalCount > 0 && totalCount > Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString()))
                        {
                            // The test recipient is the request's number, not a configured user,
                            // and it is also stored in the shared mobileNo field.
                            mobileNo = obj.MobileNo;
                            if ((dt != null && dt.Rows.Count > 0) || KPISendwith0ValOn == "1")
                            {
                                // Fallback figures used when the flag forces a send without data.
                                // Each is replaced by the first row's value when the table has
                                // rows.
                                string pouringValue = "0";
                                string rrValue = "0";
                                string meltingValue = "0";
                                string yieldValue = "0";
                                string rejectionValue = "0";

                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    // Convert.ToString turns a DBNull cell into an empty string,
                                    // so a null figure is sent as empty text rather than "0".
                                    pouringValue = Convert.ToString(dt.Rows[0]["Pouring_Val"]);
                                    rrValue = Convert.ToString(dt.Rows[0]["RR_Val"]);
                                    meltingValue = Convert.ToString(dt.Rows[0]["Melting_Val"]);
                                    yieldValue = Convert.ToString(dt.Rows[0]["Yield_Val"]);
                                    rejectionValue = Convert.ToString(dt.Rows[0]["Rejection_Val"]);
                                }

                                HttpClient client = new HttpClient();

                                // Anonymous object that JsonConvert serializes as the
                                // template-message body. Property names are written exactly as
                                // declared, so messaging_product, to, type and template are the
                                // JSON keys sent. Renaming a property changes the payload.
                                var message = new
                                {
                                    messaging_product = "whatsapp",
                                    to = mobileNo,
                                    type = "template",
                                    template = new
                                    {
                                        name = "yday_production_summary",
                                        language = new
                                        {
                                            code = "en",
                                        },
                                        components = new object[]
                                        {
                                        new
                                        {
                                            // The body parameters are filled by position. The
                                            // order here (salutation, melting, pouring, RR, yield,
                                            // rejection) must match the placeholders of the
                                            // yday_production_summary template, so swapping two
                                            // entries swaps the values shown in the message.
                                            type = "body",
                                            parameters = new[]
                                            {
                                                new
                                                {
                                                    // In test mode the first placeholder is always the
                                                    // fixed text Sir.
                                                    type = "text",
                                                    text = "Sir"
                                                },
                                                new
                                                {
                                                    type = "text",
                                                    text = meltingValue
                                                },
                                                new
                                                {
                                                    type = "text",
                                                    text = pouringValue
                                                },
                                                new
                                                {
                                                    type = "text",
                                                    text = rrValue
                                                },
                                                new
                                                {
                                                    type = "text",
                                                    text = yieldValue
                                                },
                                                new
                                                {
                                                    type = "text",
                                                    text = rejectionValue
                                                }
                                            },
                                        },
                                        },
                                    },
                                };
                                // Sets the process-wide ServicePointManager protocol to TLS 1.2
                                // before the request is built. Because the setting is static, it
                                // stays in effect for the whole process after this call.
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                // Posts to the URL read from GetAPIData, so each entity can point
                                // at its own endpoint.
                                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, api);
                                // Bearer token from the same settings row. A new
                                // HttpRequestMessage is built for every send because a request
                                // message can be sent only once.
                                request.Headers.Add("Authorization", "Bearer " + token);
                                request.Headers.Add("Cookie", "ps_l=0; ps_n=0");

                                // The object is serialized just before sending, so the JSON always
                                // holds the figures and number chosen above.
                                string jsonContent = JsonConvert.SerializeObject(message);
                                // The body is sent as UTF-8 with content type application/json.
                                request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                                try
                                {
                                    // A non-success HTTP status does not throw. The endpoint's own
                                    // response, with its status code and reason phrase, becomes
                                    // the method's result.
                                    response = await client.SendAsync(request);
                                }
                                catch (HttpRequestException ex)
                                {
                                    // A transport failure becomes a 500 response whose reason
                                    // phrase carries the exception message, so the caller still
                                    // receives an HttpResponseMessage rather than an exception.
                                    response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                                    response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                }
                            }
                            else
                            {
                                // NotFound with the shared no-data text covers the case of no rows
                                // with the zero-value flag off. In test mode this result is
                                // returned without being logged.
                                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                                response.ReasonPhrase = MessageBoxMessages.Func_WA_NoDataFound("yesterday's production");
                            }
                        }

                        // Test mode ends here, whatever happened above. The user loop and the
                        // message log are skipped.
                        return response;
                    }

                    // Users are handled in list order. A user reached after the limit is hit is
                    // skipped rather than ending the loop, and the count query still runs for each
                    // remaining user.
                    for (int i = 0; i < dtUserList.Rows.Count; i++)
                    {
                        // The sent-message count is read again for every user, not once before the
                        // loop.
                        var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(obj.EntityId);

                        var sendCount = Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString());

                        // Same check as in test mode: with a limit of 10, a count of 9 sends to
                        // this user and a count of 10 skips the user with no message and no log
                        // row.
                        if (totalCount > 0 && totalCount > sendCount)
                        {
                            // Recipient details go into the shared fields, so a failure logged by
                            // the outer catch names this user. WhatsappHeader and TemplateId only
                            // feed the log row; the template actually sent is fixed in code.
                            userName = dtUserList.Rows[i]["UserName"].ToString();
                            mobileNo = dtUserList.Rows[i]["MobileNo"].ToString();
                            templateName = dtUserList.Rows[i]["WhatsappHeader"].ToString();
                            templateId = dtUserList.Rows[i]["TemplateId"].ToString();
                            

                            // Same data-or-flag rule as the test branch. The figures are re-read
                            // from the same first row for each user, so every user receives
                            // identical values.
                            if ((dt != null && dt.Rows.Count > 0) || KPISendwith0ValOn == "1")
                            {
                                // Zero fallbacks again, reset for every user before row 0
                                // overrides them.
                                string pouringValue = "0";
                                string rrValue = "0";
                                string meltingValue = "0";
                                string yieldValue = "0";
                                string rejectionValue = "0";

                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    pouringValue = Convert.ToString(dt.Rows[0]["Pouring_Val"]);
                                    rrValue = Convert.ToString(dt.Rows[0]["RR_Val"]);
                                    meltingValue = Convert.ToString(dt.Rows[0]["Melting_Val"]);
                                    yieldValue = Convert.ToString(dt.Rows[0]["Yield_Val"]);
                                    rejectionValue = Convert.ToString(dt.Rows[0]["Rejection_Val"]);
                                }

                                // A new client and request are created for each user in the loop.
                                HttpClient client = new HttpClient();

                                // Same payload shape as the test message; only the recipient
                                // number and the first parameter differ.
                                var message = new
                                {
                                    messaging_product = "whatsapp",
                                    to = mobileNo,
                                    type = "template",
                                    template = new
                                    {
                                        name = "yday_production_summary",
                                        language = new
                                        {
                                            code = "en",
                                        },
                                        components = new object[]
                                        {
                                        new
                                        {
                                            type = "body",
                                            parameters = new[]
                                            {
                                                new
                                                {
                                                    // The user's name, trimmed of surrounding spaces,
                                                    // replaces the fixed Sir used in test mode.
                                                    type = "text",
                                                    text = userName.Trim()
                                                },
                                                new
                                                {
                                                    type = "text",
                                                    text = meltingValue
                                                },
                                                new
                                                {
                                                    type = "text",
                                                    text = pouringValue
                                                },
                                                new
                                                {
                                                    type = "text",
                                                    text = rrValue
                                                },
                                                new
                                                {
                                                    type = "text",
                                                    text = yieldValue
                                                },
                                                new
                                                {
                                                    type = "text",
                                                    text = rejectionValue
                                                }
                                            },
                                        },
                                        },
                                    },
                                };
                                // The global protocol setting is applied again before each user's
                                // request.
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, api);
                                request.Headers.Add("Authorization", "Bearer " + token);
                                request.Headers.Add("Cookie", "ps_l=0; ps_n=0");

                                string jsonContent = JsonConvert.SerializeObject(message);
                                request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                                try
                                {
                                    // As in test mode, an error status from the endpoint is kept
                                    // as the response rather than raised.
                                    response = await client.SendAsync(request);
                                }
                                catch (HttpRequestException ex)
                                {
                                    // A transport failure for one user does not stop the loop. The
                                    // 500 response is logged and the next user is tried.
                                    response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                                    response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                }
                            }
                            else
                            {
                                // With no rows and the flag off, each user within the limit still
                                // gets a NotFound log row.
                                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                                response.ReasonPhrase = MessageBoxMessages.Func_WA_NoDataFound("yesterday's production");
                            }
                            // One log row for every user that passed the limit check, whether the
                            // send succeeded, failed in transport (500) or had no data (404). The
                            // status is stored as its integer value, for example 404.
                            await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log(templateName, mobileNo, userName, response.ReasonPhrase, (int)response.StatusCode, obj.EntityId, templateId);
                        }
                    }
                }

                // After the loop this is the last user's response, or the default one when no user
                // passed the limit check.
                return response;
            }
            catch (HttpRequestException ex)
            {
                // Only HttpRequestException reaches this handler. Send failures are already caught
                // inside the loop, so this one handles that exception type only when it is thrown
                // elsewhere in the try block; other exception types propagate to the caller.
                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                // ReasonPhrase rejects carriage returns and line feeds, and the full exception
                // text includes a multi-line stack trace. CR is therefore removed and LF becomes a
                // space, so the whole text fits on one line.
                response.ReasonPhrase = ex.ToString().Replace("\r", "").Replace("\n", " ");

                // The log row uses whatever the shared recipient fields last held, which may come
                // from an earlier user or from an earlier call.
                await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log(templateName, mobileNo, userName, response.ReasonPhrase, (int)response.StatusCode, obj.EntityId, templateId);

                return response;
            }

        }

        /// <summary>
        /// Sends the todays_dispatch template with a total weight in "Ton" and a total amount in
        /// "Lac", summed over every row of the TodaysDispatch table. It follows the same licence,
        /// test-mode, per-user limit and logging flow as YesterdaysProduction.
        /// </summary>
        public async Task<HttpResponseMessage> TodaysDispatch(GetWhatsappAPIRequest obj)
        {
            HttpResponseMessage response = new HttpResponseMessage();
            try
            {
                int totalCount = 0;
                // The limit is read exactly as in YesterdaysProduction: seventh underscore field
                // of the decrypted first LicenceKey, 0 when there is none.
                var dtCheckLicence = await _WhatsappAPIDataProvider.GetCount(obj.EntityId);

                if (dtCheckLicence != null && dtCheckLicence.Rows.Count > 0 && !string.IsNullOrEmpty(dtCheckLicence.Rows[0]["LicenceKey"].ToString()))
                {
                    string licencekey = dtCheckLicence.Rows[0]["LicenceKey"].ToString();
                    licencekey = DotNetExtensions.Decrypt(licencekey.Trim(), key);
                    var parts = licencekey.Split('_');
                    totalCount = Convert.ToInt32(parts[6]);
                }

                if (totalCount > 0)
                {
                    var dt = await _WhatsappAPIDataProvider.TodaysDispatch(obj.EntityId);

                    var dtUserList = await _WhatsappAPIDataProvider.GetUserList(obj.WhatsappConfigId, Guid.Empty, 0);

                    var dtAPIData = await _WhatsappAPIDataProvider.GetAPIData(obj.EntityId);

                    string api = dtAPIData.Rows[0]["API"].ToString();
                    string token = dtAPIData.Rows[0]["Token"].ToString();

                    // Same zero-value flag: "1" lets the message go out with 0 Ton and 0 Lac when
                    // there are no dispatch rows.
                    string KPISendwith0ValOn = Convert.ToString(dtAPIData.Rows[0]["KPISendwith0ValOn"]);

                    if (obj.IsTest)
                    {
                        // One limit check for the single test message.
                        var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(obj.EntityId);

                        if (totalCount > 0 && totalCount > Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString()))
                        {
                            mobileNo = obj.MobileNo;

                            if ((dt != null && dt.Rows.Count > 0) || KPISendwith0ValOn == "1")
                            {
                                // Totals stay 0 when the flag forces a send without rows.
                                double Tonnage = 0;
                                double Value = 0;

                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    Tonnage = Convert.ToDouble(dt.Compute("SUM(TotalWeight)", ""));
                                    Value = Convert.ToDouble(dt.Compute("SUM(TotalAMount)", ""));
                                    // Worked example: weights summing to 2500 give 2.5, and
                                    // amounts summing to 1234567 give 12.34567, which rounds to
                                    // 12.35.
                                    Tonnage = Tonnage / 1000;
                                    Value = Math.Round((Value / 100000), 2);
                                }

                                string parameters1 = "Sir";
                                // The 0.## format keeps at most two decimals and drops trailing
                                // zeros: 2.5 prints as "2.5 Ton", 3.0 as "3 Ton" and 2.456 as
                                // "2.46 Ton". The decimal separator follows the current culture.
                                string parameters2 = String.Format("{0:0.##}", Tonnage) + " Ton";
                                // The amount was already rounded to two places, so formatting only
                                // removes trailing zeros, for example 12.30 becomes "12.3 Lac".
                                string parameters3 = String.Format("{0:0.##}", Value) + " Lac";

                                HttpClient client = new HttpClient();

                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                // Here components is a typed array rather than object[];
                                // Newtonsoft serializes both as the same JSON array.
                                var message = new
                                {
                                    messaging_product = "whatsapp",
                                    to = mobileNo,
                                    type = "template",
                                    template = new
                                    {
                                        name = "todays_dispatch",
                                        // Change this to your template name
                                        language = new
                                        {
                                            code = "en",
                                            // Change this to your language code
                                        },
                                        components = new[]
                                        {
                                new
                                {
                                    // Three positional parameters: salutation, tonnage text,
                                    // amount text.
                                    type = "body",
                                    parameters = new[]
                                    {
                                        new
                                        {
                                            type = "text",
                                            text = parameters1
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters2
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters3
                                        }
                                    },
                                },
                            },
                                    },
                                };

                                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, api);
                                request.Headers.Add("Authorization", "Bearer " + token);
                                request.Headers.Add("Cookie", "ps_l=0; ps_n=0");

                                string jsonContent = JsonConvert.SerializeObject(message);
                                request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                                try
                                {
                                    // The endpoint's response is kept as is, including error
                                    // statuses.
                                    response = await client.SendAsync(request);
                                }
                                catch (HttpRequestException ex)
                                {
                                    response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                                    response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                }
                            }
                            else
                            {
                                // No rows with the flag off gives NotFound with the dispatch
                                // wording, returned unlogged in test mode.
                                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                                response.ReasonPhrase = MessageBoxMessages.Func_WA_NoDataFound("today's dispatch");
                            }
                        }

                        // Test mode returns here without touching the user loop or the log.
                        return response;
                    }

                    // Per-user loop with the same skip-on-limit behaviour as YesterdaysProduction.
                    for (int i = 0; i < dtUserList.Rows.Count; i++)
                    {
                        // Re-read for each user before the limit comparison on the next line.
                        var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(obj.EntityId);

                        if (totalCount > 0 && totalCount > Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString()))
                        {
                            // The shared fields now name this user for the log row and for the
                            // outer catch.
                            userName = dtUserList.Rows[i]["UserName"].ToString();
                            mobileNo = dtUserList.Rows[i]["MobileNo"].ToString();
                            templateName = dtUserList.Rows[i]["WhatsappHeader"].ToString();
                            templateId = dtUserList.Rows[i]["TemplateId"].ToString();


                            if ((dt != null && dt.Rows.Count > 0) || KPISendwith0ValOn == "1")
                            {
                                double Tonnage = 0;
                                double Value = 0;

                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    // The totals are recomputed for every user from the same
                                    // table, so each user gets the same figures.
                                    Tonnage = Convert.ToDouble(dt.Compute("SUM(TotalWeight)", ""));
                                    Value = Convert.ToDouble(dt.Compute("SUM(TotalAMount)", ""));
                                    Tonnage = Tonnage / 1000;
                                    Value = Math.Round((Value / 100000), 2);
                                }

                                // In the loop the greeting is the user's name; it is trimmed when
                                // placed into the body.
                                string parameters1 = userName;
                                string parameters2 = String.Format("{0:0.##}", Tonnage) + " Ton";
                                string parameters3 = String.Format("{0:0.##}", Value) + " Lac";

                                HttpClient client = new HttpClient();

                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                var message = new
                                {
                                    messaging_product = "whatsapp",
                                    to = mobileNo,
                                    type = "template",
                                    template = new
                                    {
                                        name = "todays_dispatch",
                                        // Change this to your template name
                                        language = new
                                        {
                                            code = "en",
                                            // Change this to your language code
                                        },
                                        components = new[]
                                        {
                                new
                                {
                                    type = "body",
                                    parameters = new[]
                                    {
                                        new
                                        {
                                            type = "text",
                                            text = parameters1.Trim()
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters2
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters3
                                        }
                                    },
                                },
                            },
                                    },
                                };

                                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, api);
                                request.Headers.Add("Authorization", "Bearer " + token);
                                request.Headers.Add("Cookie", "ps_l=0; ps_n=0");

                                string jsonContent = JsonConvert.SerializeObject(message);
                                request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                                try
                                {
                                    // An error status for one user is logged and the loop moves
                                    // on.
                                    response = await client.SendAsync(request);
                                }
                                catch (HttpRequestException ex)
                                {
                                    response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                                    response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                }
                            }
                            else
                            {
                                // Each user within the limit gets a NotFound log row when there is
                                // nothing to report.
                                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                                response.ReasonPhrase = MessageBoxMessages.Func_WA_NoDataFound("today's dispatch");
                            }

                            // Logged with the status as an integer and the reason phrase from
                            // whichever branch produced the response.
                            await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log(templateName, mobileNo, userName, response.ReasonPhrase, (int)response.StatusCode, obj.EntityId, templateId);
                        }
                    }
                }

                // Last user's response, or the default when nobody passed the limit.
                return response;
            }
            catch (HttpRequestException ex)
            {
                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                // Line breaks are removed because a reason phrase cannot contain them.
                response.ReasonPhrase = ex.ToString().Replace("\r", "").Replace("\n", " ");

                // Logged against the most recent values of the shared recipient fields.
                await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log(templateName, mobileNo, userName, response.ReasonPhrase, (int)response.StatusCode, obj.EntityId, templateId);

                return response;
            }
        }

        /// <summary>
        /// Sends the weekly_rejection template with the rejection period's start and end dates and
        /// the rejected quantity in "Ton", all from the first row of WeeklyRejection. It uses the
        /// shared licence, test-mode, per-user limit and logging flow.
        /// </summary>
        public async Task<HttpResponseMessage> WeeklyRejection(GetWhatsappAPIRequest obj)
        {
            HttpResponseMessage response = new HttpResponseMessage();
            try
            {
                int totalCount = 0;
                var dtCheckLicence = await _WhatsappAPIDataProvider.GetCount(obj.EntityId);

                if (dtCheckLicence != null && dtCheckLicence.Rows.Count > 0 && !string.IsNullOrEmpty(dtCheckLicence.Rows[0]["LicenceKey"].ToString()))
                {
                    string licencekey = dtCheckLicence.Rows[0]["LicenceKey"].ToString();
                    licencekey = DotNetExtensions.Decrypt(licencekey.Trim(), key);
                    var parts = licencekey.Split('_');
                    // Limit taken from the seventh underscore field, as in the other send methods.
                    totalCount = Convert.ToInt32(parts[6]);
                }

                if (totalCount > 0)
                {
                    var dt = await _WhatsappAPIDataProvider.WeeklyRejection(obj.EntityId);

                    var dtUserList = await _WhatsappAPIDataProvider.GetUserList(obj.WhatsappConfigId, Guid.Empty, 0);

                    var dtAPIData = await _WhatsappAPIDataProvider.GetAPIData(obj.EntityId);

                    string api = dtAPIData.Rows[0]["API"].ToString();
                    string token = dtAPIData.Rows[0]["Token"].ToString();

                    // With this flag set to "1", an empty result still sends the template, with
                    // blank dates and "0 Ton".
                    string KPISendwith0ValOn = Convert.ToString(dtAPIData.Rows[0]["KPISendwith0ValOn"]);

                    if (obj.IsTest)
                    {
                        var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(obj.EntityId);

                        if (totalCount > 0 && totalCount > Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString()))
                        {
                            mobileNo = obj.MobileNo;

                            // Rows present, or the flag on, lets the send go ahead; otherwise the
                            // result is NotFound.
                            if ((dt != null && dt.Rows.Count > 0) || KPISendwith0ValOn == "1")
                            {
                                double RejectionCountInTon = 0;
                                // The dates default to empty strings, so a forced send without
                                // rows has blank date placeholders.
                                string RejStartDate = "";
                                string RejEndDate = "";

                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    RejectionCountInTon = Convert.ToDouble(dt.Rows[0]["RejectionCount"].ToString());
                                    RejectionCountInTon = RejectionCountInTon / 1000;
                                    // Dates are sent in whatever text form Convert.ToString gives
                                    // the stored value; a DateTime value uses the current
                                    // culture's default format, which includes a time part.
                                    RejStartDate = Convert.ToString(dt.Rows[0]["RejStartDate"]);
                                    RejEndDate = Convert.ToString(dt.Rows[0]["RejEndDate"]);
                                }

                                string parameters1 = "Sir";
                                string parameters2 = RejStartDate;
                                string parameters3 = RejEndDate;
                                // Quantity formatted with up to two decimals and trailing zeros
                                // dropped, for example 2.0 is sent as "2 Ton".
                                string parameters4 = String.Format("{0:0.##}", RejectionCountInTon) + " Ton";

                                HttpClient client = new HttpClient();

                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                var message = new
                                {
                                    messaging_product = "whatsapp",
                                    to = mobileNo,
                                    type = "template",
                                    template = new
                                    {
                                        name = "weekly_rejection",
                                        // Change this to your template name
                                        language = new
                                        {
                                            code = "en",
                                            // Change this to your language code
                                        },
                                        components = new[]
                                        {
                                new
                                {
                                    type = "body",
                                    parameters = new[]
                                    {
                                        new
                                        {
                                            // Four positional parameters: salutation, start date,
                                            // end date, quantity.
                                            type = "text",
                                            text = parameters1
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters2
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters3
                                        },
                                       new
                                        {
                                            type = "text",
                                            text = parameters4
                                        },
                                    },
                                },
                            },
                                    },
                                };

                                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, api);
                                request.Headers.Add("Authorization", "Bearer " + token);
                                request.Headers.Add("Cookie", "ps_l=0; ps_n=0");

                                string jsonContent = JsonConvert.SerializeObject(message);
                                request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                                try
                                {
                                    // The endpoint's reply becomes the result whatever its status.
                                    response = await client.SendAsync(request);
                                }
                                catch (HttpRequestException ex)
                                {
                                    response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                                    response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                }
                            }
                            else
                            {
                                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                                // NotFound with the weekly rejection wording when there is nothing
                                // to send.
                                response.ReasonPhrase = MessageBoxMessages.Func_WA_NoDataFound("weekly rejection");
                            }
                        }

                        // Test mode stops here without logging.
                        return response;
                    }

                    // Same per-user loop with a per-user limit check and one log row per user that
                    // passes it.
                    for (int i = 0; i < dtUserList.Rows.Count; i++)
                    {
                        var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(obj.EntityId);

                        if (totalCount > 0 && totalCount > Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString()))
                        {
                            // The user's details are stored in the shared fields. In this method
                            // they only feed the log row, not the message text.
                            userName = dtUserList.Rows[i]["UserName"].ToString();
                            mobileNo = dtUserList.Rows[i]["MobileNo"].ToString();
                            templateName = dtUserList.Rows[i]["WhatsappHeader"].ToString();
                            templateId = dtUserList.Rows[i]["TemplateId"].ToString();

                            if ((dt != null && dt.Rows.Count > 0) || KPISendwith0ValOn == "1")
                            {
                                double RejectionCountInTon = 0;
                                string RejStartDate = "";
                                string RejEndDate = "";

                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    RejectionCountInTon = Convert.ToDouble(dt.Rows[0]["RejectionCount"].ToString());
                                    RejectionCountInTon = RejectionCountInTon / 1000;
                                    RejStartDate = Convert.ToString(dt.Rows[0]["RejStartDate"]);
                                    RejEndDate = Convert.ToString(dt.Rows[0]["RejEndDate"]);
                                }


                                // Even in the per-user loop the salutation is the fixed Sir, so
                                // every user receives the same text; userName only appears in the
                                // log row.
                                string parameters1 = "Sir";
                                string parameters2 = RejStartDate;
                                string parameters3 = RejEndDate;
                                string parameters4 = String.Format("{0:0.##}", RejectionCountInTon) + " Ton";

                                HttpClient client = new HttpClient();

                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                var message = new
                                {
                                    messaging_product = "whatsapp",
                                    to = mobileNo,
                                    type = "template",
                                    template = new
                                    {
                                        name = "weekly_rejection",
                                        // Change this to your template name
                                        language = new
                                        {
                                            code = "en",
                                            // Change this to your language code
                                        },
                                        components = new[]
                                        {
                                new
                                {
                                    type = "body",
                                    parameters = new[]
                                    {
                                        new
                                        {
                                            // Trimming the fixed Sir has no effect on the text
                                            // sent.
                                            type = "text",
                                            text = parameters1.Trim()
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters2
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters3
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters4
                                        },
                                    },
                                },
                            },
                                    },
                                };

                                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, api);
                                request.Headers.Add("Authorization", "Bearer " + token);
                                request.Headers.Add("Cookie", "ps_l=0; ps_n=0");

                                string jsonContent = JsonConvert.SerializeObject(message);
                                request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                                try
                                {
                                    // A failed status for one user does not stop the loop.
                                    response = await client.SendAsync(request);
                                }
                                catch (HttpRequestException ex)
                                {
                                    response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                                    response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                }
                            }
                            else
                            {
                                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                                response.ReasonPhrase = MessageBoxMessages.Func_WA_NoDataFound("weekly rejection");
                            }

                            // Every user who passed the limit gets one log row with the outcome.
                            await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log(templateName, mobileNo, userName, response.ReasonPhrase, (int)response.StatusCode, obj.EntityId, templateId);
                        }
                    }
                }

                return response;
            }
            catch (HttpRequestException ex)
            {
                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                // Line breaks are stripped so the text is accepted as a reason phrase.
                response.ReasonPhrase = ex.ToString().Replace("\r", "").Replace("\n", " ");

                await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log(templateName, mobileNo, userName, response.ReasonPhrase, (int)response.StatusCode, obj.EntityId, templateId);

                return response;
            }

        }

        /// <summary>
        /// Sends the sales_performance template with ten parameters comparing the previous month
        /// with the month before it, once by tonnage and once by value, all from the first row of
        /// SalesPerfomance. No zero-value flag is read here, so without rows the result is always
        /// NotFound with the no-data text.
        /// </summary>
        public async Task<HttpResponseMessage> SalesPerfomance(GetWhatsappAPIRequest obj)
        {
            HttpResponseMessage response = new HttpResponseMessage();
            try
            {
                int totalCount = 0;
                var dtCheckLicence = await _WhatsappAPIDataProvider.GetCount(obj.EntityId);

                if (dtCheckLicence != null && dtCheckLicence.Rows.Count > 0 && !string.IsNullOrEmpty(dtCheckLicence.Rows[0]["LicenceKey"].ToString()))
                {
                    string licencekey = dtCheckLicence.Rows[0]["LicenceKey"].ToString();
                    licencekey = DotNetExtensions.Decrypt(licencekey.Trim(), key);
                    var parts = licencekey.Split('_');
                    totalCount = Convert.ToInt32(parts[6]);
                }

                // Zero limit ends the method with the default response, as elsewhere.
                if (totalCount > 0)
                {
                    var dt = await _WhatsappAPIDataProvider.SalesPerfomance(obj.EntityId);

                    var dtUserList = await _WhatsappAPIDataProvider.GetUserList(obj.WhatsappConfigId, Guid.Empty, 0);

                    var dtAPIData = await _WhatsappAPIDataProvider.GetAPIData(obj.EntityId);

                    // Only API and Token are read here; KPISendwith0ValOn plays no part in this
                    // method.
                    string api = dtAPIData.Rows[0]["API"].ToString();
                    string token = dtAPIData.Rows[0]["Token"].ToString();

                    if (obj.IsTest)
                    {
                        var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(obj.EntityId);

                        if (totalCount > 0 && totalCount > Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString()))
                        {
                            mobileNo = obj.MobileNo;

                            // Rows are required: unlike the first three methods, there is no
                            // forced send with zero values.
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                // Both percentages are parsed from text, so a null cell gives an
                                // empty string and a FormatException.
                                double TonnagePer = Convert.ToDouble(dt.Rows[0]["TonnagePer"].ToString());
                                double ValuePer = Convert.ToDouble(dt.Rows[0]["ValuePer"].ToString());
                                // The percentages are rounded up to whole numbers: 12.1 becomes
                                // 13, 12.0 stays 12, and -3.7 becomes -3, because ceiling moves
                                // toward positive infinity. The int cast then drops the fraction
                                // that ceiling has already removed.
                                TonnagePer = (int)Math.Ceiling(TonnagePer);
                                ValuePer = (int)Math.Ceiling(ValuePer);


                                // Weights are divided by 1000 without rounding. For example, 45000
                                // gives 45 and 12345 gives 12.345, which the 0.## format later
                                // prints as "12.35 Ton".
                                double PrevTotalWeight = Convert.ToDouble(dt.Rows[0]["PrevTotalWeight"].ToString());
                                PrevTotalWeight = PrevTotalWeight / 1000;

                                double TwoMonthAgoTotalWeight = Convert.ToDouble(dt.Rows[0]["TwoMonthAgoTotalWeight"].ToString());
                                TwoMonthAgoTotalWeight = TwoMonthAgoTotalWeight / 1000;

                                double PrevTotalAMount = Convert.ToDouble(dt.Rows[0]["PrevTotalAMount"].ToString());
                                // Amounts use the same scaling as TodaysDispatch: 2345678 divided
                                // by 100000 is 23.45678, rounded to 23.46 and sent as "23.46 Lac".
                                PrevTotalAMount = Math.Round((PrevTotalAMount / 100000), 2);

                                double TwoMonthAgoTotalAMount = Convert.ToDouble(dt.Rows[0]["TwoMonthAgoTotalAMount"].ToString());
                                TwoMonthAgoTotalAMount = Math.Round((TwoMonthAgoTotalAMount / 100000), 2);

                                // Each percentage is joined with its status text: 13 and a
                                // TonnageStatus of "X" give "13% X". PreviousMonth and
                                // TwoMonthsAgoMonth each appear twice, once before the tonnage
                                // figures and once before the value figures, which is why there
                                // are ten placeholders.
                                string parameters1 = String.Format("{0:0.##}", TonnagePer) + "% " + Convert.ToString(dt.Rows[0]["TonnageStatus"].ToString());
                                string parameters2 = Convert.ToString(dt.Rows[0]["PreviousMonth"].ToString());
                                string parameters3 = String.Format("{0:0.##}", PrevTotalWeight) + " Ton";
                                string parameters4 = Convert.ToString(dt.Rows[0]["TwoMonthsAgoMonth"].ToString());
                                string parameters5 = String.Format("{0:0.##}", TwoMonthAgoTotalWeight) + " Ton";
                                string parameters6 = String.Format("{0:0.##}", ValuePer) + "% " + Convert.ToString(dt.Rows[0]["ValueStatus"].ToString());
                                string parameters7 = Convert.ToString(dt.Rows[0]["PreviousMonth"].ToString());
                                string parameters8 = String.Format("{0:0.##}", PrevTotalAMount) + " Lac";
                                string parameters9 = Convert.ToString(dt.Rows[0]["TwoMonthsAgoMonth"].ToString());
                                string parameters10 = String.Format("{0:0.##}", TwoMonthAgoTotalAMount) + " Lac";

                                HttpClient client = new HttpClient();

                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                var message = new
                                {
                                    messaging_product = "whatsapp",
                                    to = mobileNo,
                                    type = "template",
                                    template = new
                                    {
                                        name = "sales_performance",
                                        // Change this to your template name
                                        language = new
                                        {
                                            code = "en",
                                            // Change this to your language code
                                        },
                                        components = new[]
                                        {
                                new
                                {
                                    type = "body",
                                    parameters = new[]
                                    {
                                        new
                                        {
                                            // Ten positional parameters in order: tonnage change,
                                            // previous month, its tonnage, earlier month, its
                                            // tonnage, value change, previous month, its value,
                                            // earlier month, its value.
                                            type = "text",
                                            text = parameters1
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters2
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters3
                                        },
                                       new
                                        {
                                            type = "text",
                                            text = parameters4
                                        },
                                       new
                                        {
                                            type = "text",
                                            text = parameters5
                                        },
                                       new
                                        {
                                            type = "text",
                                            text = parameters6
                                        },
                                       new
                                        {
                                            type = "text",
                                            text = parameters7
                                        },
                                       new
                                        {
                                            type = "text",
                                            text = parameters8
                                        },
                                       new
                                        {
                                            type = "text",
                                            text = parameters9
                                        },
                                       new
                                        {
                                            type = "text",
                                            text = parameters10
                                        },
                                    },
                                },
                            },
                                    },
                                };

                                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, api);
                                request.Headers.Add("Authorization", "Bearer " + token);
                                request.Headers.Add("Cookie", "ps_l=0; ps_n=0");

                                string jsonContent = JsonConvert.SerializeObject(message);
                                request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                                try
                                {
                                    // The endpoint's reply is kept whatever its status.
                                    response = await client.SendAsync(request);
                                }
                                catch (HttpRequestException ex)
                                {
                                    response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                                    response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                }
                            }
                            else
                            {
                                // Without rows the test message is not sent and the NotFound
                                // result is returned unlogged.
                                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                                response.ReasonPhrase = MessageBoxMessages.Func_WA_NoDataFound("sales performance");
                            }
                        }

                        // Test mode ends here.
                        return response;
                    }

                    // Per-user loop. Every user within the limit receives the same ten figures,
                    // since all come from row 0.
                    for (int i = 0; i < dtUserList.Rows.Count; i++)
                    {
                        var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(obj.EntityId);

                        if (totalCount > 0 && totalCount > Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString()))
                        {
                            // The shared fields name this user for the log; the message itself has
                            // no personal greeting in this method.
                            userName = dtUserList.Rows[i]["UserName"].ToString();
                            mobileNo = dtUserList.Rows[i]["MobileNo"].ToString();
                            templateName = dtUserList.Rows[i]["WhatsappHeader"].ToString();
                            templateId = dtUserList.Rows[i]["TemplateId"].ToString();

                            if (dt != null && dt.Rows.Count > 0)
                            {
                                // Figures are re-parsed and re-rounded for each user from the same
                                // row.
                                double TonnagePer = Convert.ToDouble(dt.Rows[0]["TonnagePer"].ToString());
                                double ValuePer = Convert.ToDouble(dt.Rows[0]["ValuePer"].ToString());
                                TonnagePer = (int)Math.Ceiling(TonnagePer);
                                ValuePer = (int)Math.Ceiling(ValuePer);


                                double PrevTotalWeight = Convert.ToDouble(dt.Rows[0]["PrevTotalWeight"].ToString());
                                PrevTotalWeight = PrevTotalWeight / 1000;

                                double TwoMonthAgoTotalWeight = Convert.ToDouble(dt.Rows[0]["TwoMonthAgoTotalWeight"].ToString());
                                TwoMonthAgoTotalWeight = TwoMonthAgoTotalWeight / 1000;

                                double PrevTotalAMount = Convert.ToDouble(dt.Rows[0]["PrevTotalAMount"].ToString());
                                PrevTotalAMount = Math.Round((PrevTotalAMount / 100000), 2);

                                double TwoMonthAgoTotalAMount = Convert.ToDouble(dt.Rows[0]["TwoMonthAgoTotalAMount"].ToString());
                                TwoMonthAgoTotalAMount = Math.Round((TwoMonthAgoTotalAMount / 100000), 2);

                                // Same ten strings as in test mode, rebuilt for every user.
                                string parameters1 = String.Format("{0:0.##}", TonnagePer) + "% " + Convert.ToString(dt.Rows[0]["TonnageStatus"].ToString());
                                string parameters2 = Convert.ToString(dt.Rows[0]["PreviousMonth"].ToString());
                                string parameters3 = String.Format("{0:0.##}", PrevTotalWeight) + " Ton";
                                string parameters4 = Convert.ToString(dt.Rows[0]["TwoMonthsAgoMonth"].ToString());
                                string parameters5 = String.Format("{0:0.##}", TwoMonthAgoTotalWeight) + " Ton";
                                string parameters6 = String.Format("{0:0.##}", ValuePer) + "% " + Convert.ToString(dt.Rows[0]["ValueStatus"].ToString());
                                string parameters7 = Convert.ToString(dt.Rows[0]["PreviousMonth"].ToString());
                                string parameters8 = String.Format("{0:0.##}", PrevTotalAMount) + " Lac";
                                string parameters9 = Convert.ToString(dt.Rows[0]["TwoMonthsAgoMonth"].ToString());
                                string parameters10 = String.Format("{0:0.##}", TwoMonthAgoTotalAMount) + " Lac";

                                HttpClient client = new HttpClient();

                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                var message = new
                                {
                                    messaging_product = "whatsapp",
                                    to = mobileNo,
                                    type = "template",
                                    template = new
                                    {
                                        name = "sales_performance",
                                        // Change this to your template name
                                        language = new
                                        {
                                            code = "en",
                                            // Change this to your language code
                                        },
                                        components = new[]
                                        {
                                new
                                {
                                    type = "body",
                                    parameters = new[]
                                    {
                                        new
                                        {
                                            type = "text",
                                            text = parameters1
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters2
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters3
                                        },
                                       new
                                        {
                                            type = "text",
                                            text = parameters4
                                        },
                                       new
                                        {
                                            type = "text",
                                            text = parameters5
                                        },
                                       new
                                        {
                                            type = "text",
                                            text = parameters6
                                        },
                                       new
                                        {
                                            type = "text",
                                            text = parameters7
                                        },
                                       new
                                        {
                                            type = "text",
                                            text = parameters8
                                        },
                                       new
                                        {
                                            type = "text",
                                            text = parameters9
                                        },
                                       new
                                        {
                                            type = "text",
                                            text = parameters10
                                        },
                                    },
                                },
                            },
                                    },
                                };

                                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, api);
                                request.Headers.Add("Authorization", "Bearer " + token);
                                request.Headers.Add("Cookie", "ps_l=0; ps_n=0");

                                string jsonContent = JsonConvert.SerializeObject(message);
                                request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                                try
                                {
                                    // Transport errors for one user are turned into a 500 and
                                    // logged; the loop continues.
                                    response = await client.SendAsync(request);
                                }
                                catch (HttpRequestException ex)
                                {
                                    response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                                    response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                }
                            }
                            else
                            {
                                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                                // NotFound when the sales table has no rows; still logged for
                                // every user within the limit.
                                response.ReasonPhrase = MessageBoxMessages.Func_WA_NoDataFound("sales performance");
                            }

                            // One log row per user that passed the limit check.
                            await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log(templateName, mobileNo, userName, response.ReasonPhrase, (int)response.StatusCode, obj.EntityId, templateId);
                        }
                    }
                }

                return response;
            }
            catch (HttpRequestException ex)
            {
                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                // Single-line version of the exception text for the reason phrase.
                response.ReasonPhrase = ex.ToString().Replace("\r", "").Replace("\n", " ");

                // The log row names the last recipient held in the shared fields.
                await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log(templateName, mobileNo, userName, response.ReasonPhrase, (int)response.StatusCode, obj.EntityId, templateId);

                return response;
            }

        }

        /// <summary>
        /// Sends the pending_order template naming the first pending item, the number of other
        /// items, and the first row's Weight with " Ton" appended. No zero-value flag is read, so
        /// without rows the result is NotFound.
        /// </summary>
        public async Task<HttpResponseMessage> PendingOrder(GetWhatsappAPIRequest obj)
        {
            HttpResponseMessage response = new HttpResponseMessage();
            try
            {
                int totalCount = 0;
                var dtCheckLicence = await _WhatsappAPIDataProvider.GetCount(obj.EntityId);

                if (dtCheckLicence != null && dtCheckLicence.Rows.Count > 0 && !string.IsNullOrEmpty(dtCheckLicence.Rows[0]["LicenceKey"].ToString()))
                {
                    string licencekey = dtCheckLicence.Rows[0]["LicenceKey"].ToString();
                    licencekey = DotNetExtensions.Decrypt(licencekey.Trim(), key);
                    var parts = licencekey.Split('_');
                    totalCount = Convert.ToInt32(parts[6]);
                }
                if (totalCount > 0)
                {
                    // Pending-order rows for the entity. Row 0 supplies the name and weight, and
                    // the row count supplies the "more items" figure.
                    var dt = await _WhatsappAPIDataProvider.PendingOrder(obj.EntityId);

                    var dtUserList = await _WhatsappAPIDataProvider.GetUserList(obj.WhatsappConfigId, Guid.Empty, 0);

                    var dtAPIData = await _WhatsappAPIDataProvider.GetAPIData(obj.EntityId);

                    string api = dtAPIData.Rows[0]["API"].ToString();
                    string token = dtAPIData.Rows[0]["Token"].ToString();

                    if (obj.IsTest)
                    {
                        var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(obj.EntityId);

                        if (totalCount > 0 && totalCount > Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString()))
                        {
                            mobileNo = obj.MobileNo;

                            if (dt != null && dt.Rows.Count > 0)
                            {
                                // CastingName and Weight come only from row 0. The later rows add
                                // nothing to the message except their count.
                                string CastingName = dt.Rows[0]["CastingName"].ToString();

                                // The first row supplies the casting name and weight; the rows
                                // after it are the other items. For example, 4 rows give "X and
                                // 3 more items", and a single row gives just "X".
                                int excludeRowCount = dt.Rows.Count - 1;

                                string parameters1 = "Sir";
                                string parameters2 = "";
                                // Zero other rows leaves just the casting name, without the "and N
                                // more items" suffix.
                                if (excludeRowCount > 0)
                                {
                                    parameters2 = CastingName + " and " + excludeRowCount + " more items";
                                }
                                else
                                {
                                    parameters2 = CastingName;
                                }

                                // Weight is appended as stored, with no division by 1000 unlike
                                // the other methods, so a stored 3.5 is sent as "3.5 Ton".
                                string parameters3 = dt.Rows[0]["Weight"].ToString() + " Ton";
                              
                                HttpClient client = new HttpClient();

                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                var message = new
                                {
                                    messaging_product = "whatsapp",
                                    to = mobileNo,
                                    type = "template",
                                    template = new
                                    {
                                        name = "pending_order",
                                        // Change this to your template name
                                        language = new
                                        {
                                            code = "en",
                                            // Change this to your language code
                                        },
                                        components = new[]
                                        {
                                new
                                {
                                    type = "body",
                                    parameters = new[]
                                    {
                                        new
                                        {
                                            // Three positional parameters: salutation, item
                                            // summary, weight.
                                            type = "text",
                                            text = parameters1
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters2.Trim()
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters3
                                        }
                                    },
                                },
                            },
                                    },
                                   
                                };

                                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, api);
                                request.Headers.Add("Authorization", "Bearer " + token);
                                request.Headers.Add("Cookie", "ps_l=0; ps_n=0");

                                string jsonContent = JsonConvert.SerializeObject(message);
                                request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                                try
                                {
                                    // Endpoint response kept as the result.
                                    response = await client.SendAsync(request);
                                }
                                catch (HttpRequestException ex)
                                {
                                    response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                                    response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                }
                            }
                            else
                            {
                                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                                // NotFound with the pending order wording when there are no rows.
                                response.ReasonPhrase = MessageBoxMessages.Func_WA_NoDataFound("pending order");
                            }
                        }

                        // Test mode returns without logging.
                        return response;
                    }

                    // Per-user loop with the usual per-user limit check.
                    for (int i = 0; i < dtUserList.Rows.Count; i++)
                    {
                        var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(obj.EntityId);

                        if (totalCount > 0 && totalCount > Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString()))
                        {
                            // The shared fields take this user's values before any send, so the
                            // log row matches this user.
                            userName = dtUserList.Rows[i]["UserName"].ToString();
                            mobileNo = dtUserList.Rows[i]["MobileNo"].ToString();
                            templateName = dtUserList.Rows[i]["WhatsappHeader"].ToString();
                            templateId = dtUserList.Rows[i]["TemplateId"].ToString();

                            if (dt != null && dt.Rows.Count > 0)
                            {
                                string CastingName = dt.Rows[0]["CastingName"].ToString();
                                
                                // The pending-order table is the same object for every user, so
                                // it is left whole: the rows after the first are the other items.
                                int excludeRowCount = dt.Rows.Count - 1;

                                // The user's name replaces Sir and is trimmed when placed into the
                                // body.
                                string parameters1 = userName;
                                string parameters2 = "";
                                if (excludeRowCount > 0)
                                {
                                    parameters2 = CastingName + " and " + excludeRowCount + " more items";
                                }
                                else
                                {
                                    parameters2 = CastingName;
                                }

                                // Same unscaled weight as in test mode.
                                string parameters3 = dt.Rows[0]["Weight"].ToString() + " Ton";

                                HttpClient client = new HttpClient();

                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                var message = new
                                {
                                    messaging_product = "whatsapp",
                                    to = mobileNo,
                                    type = "template",
                                    template = new
                                    {
                                        name = "pending_order",
                                        // Change this to your template name
                                        language = new
                                        {
                                            code = "en",
                                            // Change this to your language code
                                        },
                                        components = new[]
                                        {
                                new
                                {
                                    type = "body",
                                    parameters = new[]
                                    {
                                        new
                                        {
                                            type = "text",
                                            text = parameters1.Trim()
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters2.Trim()
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters3
                                        }
                                    },
                                },
                            },
                                    },
                                };

                                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, api);
                                request.Headers.Add("Authorization", "Bearer " + token);
                                request.Headers.Add("Cookie", "ps_l=0; ps_n=0");

                                string jsonContent = JsonConvert.SerializeObject(message);
                                request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                                try
                                {
                                    // An error status is logged for this user and the loop
                                    // continues.
                                    response = await client.SendAsync(request);
                                }
                                catch (HttpRequestException ex)
                                {
                                    response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                                    response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                }
                            }
                            else
                            {
                                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                                response.ReasonPhrase = MessageBoxMessages.Func_WA_NoDataFound("pending order");
                            }

                            // One log row per user within the limit, carrying the send result or
                            // the NotFound.
                            await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log(templateName, mobileNo, userName, response.ReasonPhrase, (int)response.StatusCode, obj.EntityId, templateId);
                        }
                    }
                }

                return response;
            }
            catch (HttpRequestException ex)
            {
                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                // Line breaks removed for the reason phrase.
                response.ReasonPhrase = ex.ToString().Replace("\r", "").Replace("\n", " ");

                await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log(templateName, mobileNo, userName, response.ReasonPhrase, (int)response.StatusCode, obj.EntityId, templateId);

                return response;
            }
        }

        /// <summary>
        /// Sends the pending_inward_supp template with customer name, day count, item name and
        /// organization name. Test mode sends one message per data row to obj.MobileNo. The normal
        /// path sends each regular user only the first row that matches the user's CustomerId and,
        /// when that send succeeds, sends a copy to the first user who has a CCMobileNo value.
        /// </summary>
        public async Task<HttpResponseMessage> PendingInwardSupplier(GetWhatsappAPIRequest obj)
        {
            HttpResponseMessage response = new HttpResponseMessage();
            try
            {
                int totalCount = 0;
                var dtCheckLicence = await _WhatsappAPIDataProvider.GetCount(obj.EntityId);

                if (dtCheckLicence != null && dtCheckLicence.Rows.Count > 0 && !string.IsNullOrEmpty(dtCheckLicence.Rows[0]["LicenceKey"].ToString()))
                {
                    string licencekey = dtCheckLicence.Rows[0]["LicenceKey"].ToString();
                    licencekey = DotNetExtensions.Decrypt(licencekey.Trim(), key);
                    var parts = licencekey.Split('_');
                    totalCount = Convert.ToInt32(parts[6]);
                }

                if (totalCount > 0)
                {
                    // Pending inward rows across all customers. The per-user path narrows them by
                    // CustomerId; test mode sends them all.
                    var dt = await _WhatsappAPIDataProvider.PendingInwardSupplier(obj.EntityId);

                    var dtUserList = await _WhatsappAPIDataProvider.GetUserList(obj.WhatsappConfigId, Guid.Empty, 0);

                    var dtAPIData = await _WhatsappAPIDataProvider.GetAPIData(obj.EntityId);

                    string api = dtAPIData.Rows[0]["API"].ToString();
                    string token = dtAPIData.Rows[0]["Token"].ToString();

                    if (obj.IsTest)
                    {
                        var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(obj.EntityId);

                        // In test mode the limit is checked once, before the row loop, not for
                        // each row.
                        if (totalCount > 0 && totalCount > Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString()))
                        {
                            mobileNo = obj.MobileNo;
                            // Every data row becomes its own test message, for example 5 rows give
                            // 5 sends. None is logged, and the returned response is the last
                            // row's.
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    // The values are trimmed when placed in the body. A DBNull
                                    // cell prints as an empty string, so the parameter is sent
                                    // empty.
                                    string parameters1 = dt.Rows[i]["CustomerName"].ToString();
                                    string parameters2 = dt.Rows[i]["DayCount"].ToString();
                                    string parameters3 = dt.Rows[i]["ItemName"].ToString();
                                    string parameters4 = dt.Rows[i]["NameOfOrganization"].ToString();

                                    HttpClient client = new HttpClient();

                                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                    var message = new
                                    {
                                        messaging_product = "whatsapp",
                                        to = mobileNo,
                                        type = "template",
                                        template = new
                                        {
                                            name = "pending_inward_supp",
                                            // Change this to your template name
                                            language = new
                                            {
                                                code = "en",
                                                // Change this to your language code
                                            },
                                            components = new[]
                                            {
                                new
                                {
                                    type = "body",
                                    parameters = new[]
                                    {
                                        new
                                        {
                                            type = "text",
                                            text = parameters1.Trim()
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters2.Trim()
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters3.Trim()
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters4.Trim()
                                        }
                                    },
                                },
                            },
                                        },
                                    };

                                    HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, api);
                                    request.Headers.Add("Authorization", "Bearer " + token);
                                    request.Headers.Add("Cookie", "ps_l=0; ps_n=0");

                                    string jsonContent = JsonConvert.SerializeObject(message);
                                    request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                                    try
                                    {
                                        // A failing row does not stop the remaining test sends;
                                        // response is overwritten by each later row.
                                        response = await client.SendAsync(request);
                                    }
                                    catch (HttpRequestException ex)
                                    {
                                        response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                                        response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                    }
                                }
                            }
                            else
                            {
                                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                                response.ReasonPhrase = MessageBoxMessages.Func_WA_NoDataFound("pending inward");
                            }
                        }

                        // Test mode returns here; the CC handling below applies only to the normal
                        // path.
                        return response;
                    }

                    // Users are split on whether CCMobileNo is null. Rows with a value become copy
                    // recipients, and rows without one are the regular recipients. Each split is
                    // guarded by Any because CopyToDataTable throws InvalidOperationException on
                    // an empty sequence.
                    DataTable dtCCMobileNo = new DataTable();
                    if (dtUserList.AsEnumerable().Any(row => !row.IsNull("CCMobileNo")))
                        dtCCMobileNo = dtUserList.AsEnumerable().Where(row => !row.IsNull("CCMobileNo")).CopyToDataTable();

                    // When no user lacks CCMobileNo, this stays an empty table with no columns,
                    // the loop below does nothing, and the default response is returned.
                    DataTable dtFnlUserList = new DataTable();
                    if (dtUserList.AsEnumerable().Any(row => row.IsNull("CCMobileNo")))
                        dtFnlUserList = dtUserList.AsEnumerable().Where(row => row.IsNull("CCMobileNo")).CopyToDataTable();

                    // Only regular users are walked here; CC users are never sent to directly,
                    // only through the copy below.
                    for (int i = 0; i < dtFnlUserList.Rows.Count; i++)
                    {
                        // Reset for each regular user. It becomes true only after that user's send
                        // succeeds, and it gates the copy, so a failed or skipped send produces no
                        // copy.
                        bool IsCC = false;
                        // Limit check per regular user, as in the other loops. The CC copy is sent
                        // without a separate check.
                        var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(obj.EntityId);

                        if (totalCount > 0 && totalCount > Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString()))
                        {
                            userName = dtFnlUserList.Rows[i]["UserName"].ToString();
                            mobileNo = dtFnlUserList.Rows[i]["MobileNo"].ToString();
                            templateName = dtFnlUserList.Rows[i]["WhatsappHeader"].ToString();
                            templateId = dtFnlUserList.Rows[i]["TemplateId"].ToString();
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                // Clone copies the columns but no rows, so ImportRow can add the
                                // matching rows with the same schema.
                                DataTable filteredDataTable = dt.Clone();
                                object customerIdObject = dtFnlUserList.Rows[i]["CustomerId"];
                                // A user with a null CustomerId keeps an empty filtered table, so
                                // that user gets no message and no log row.
                                if (customerIdObject != DBNull.Value)
                                {
                                    Guid customerId = (Guid)customerIdObject;
                                    // The filter compares CustomerId with the Guid's default
                                    // hyphenated text in single quotes. Several rows may match,
                                    // but only the first is sent below.
                                    DataRow[] matchingRows = dt.Select("CustomerId = '" + customerId + "'");
                                    foreach (DataRow matchingRow in matchingRows)
                                    {
                                        filteredDataTable.ImportRow(matchingRow);
                                    }
                                }

                                // No matching row means no send and no log for this user. IsCC
                                // stays false, so no copy is sent either.
                                if (filteredDataTable != null && filteredDataTable.Rows.Count > 0)
                                {
                                    string parameters1 = filteredDataTable.Rows[0]["CustomerName"].ToString();
                                    string parameters2 = filteredDataTable.Rows[0]["DayCount"].ToString();
                                    string parameters3 = filteredDataTable.Rows[0]["ItemName"].ToString();
                                    string parameters4 = filteredDataTable.Rows[0]["NameOfOrganization"].ToString();

                                    HttpClient client = new HttpClient();

                                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                    var message = new
                                    {
                                        messaging_product = "whatsapp",
                                        to = mobileNo,
                                        type = "template",
                                        template = new
                                        {
                                            name = "pending_inward_supp",
                                            // Change this to your template name
                                            language = new
                                            {
                                                code = "en",
                                                // Change this to your language code
                                            },
                                            components = new[]
                                            {
                                new
                                {
                                    type = "body",
                                    parameters = new[]
                                    {
                                        new
                                        {
                                            type = "text",
                                            text = parameters1.Trim()
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters2.Trim()
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters3.Trim()
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters4.Trim()
                                        }
                                    },
                                },
                            },
                                        },
                                    };

                                    HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, api);
                                    request.Headers.Add("Authorization", "Bearer " + token);
                                    request.Headers.Add("Cookie", "ps_l=0; ps_n=0");

                                    string jsonContent = JsonConvert.SerializeObject(message);
                                    request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                                    try
                                    {
                                        response = await client.SendAsync(request);
                                        // Only a 2xx status enables the copy to the CC recipient.
                                        if (response.IsSuccessStatusCode)
                                        {
                                            IsCC = true;
                                        }
                                    }
                                    catch (HttpRequestException ex)
                                    {
                                        response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                                        response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                    }
                                    // The regular user's send is logged whether it succeeded or
                                    // failed.
                                    await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log(templateName, mobileNo, userName, response.ReasonPhrase, (int)response.StatusCode, obj.EntityId, templateId);
                                }


                                // The copy goes only to the first CC row, however many CC users
                                // there are, and once for every regular user whose send succeeded.
                                // With three such users, that CC recipient receives three
                                // messages.
                                if (dtCCMobileNo != null && dtCCMobileNo.Rows.Count > 0 && IsCC)
                                {
                                    // The copy carries exactly the same four values as the message
                                    // just sent to the regular user.
                                    string parameters1 = filteredDataTable.Rows[0]["CustomerName"].ToString();
                                    string parameters2 = filteredDataTable.Rows[0]["DayCount"].ToString();
                                    string parameters3 = filteredDataTable.Rows[0]["ItemName"].ToString();
                                    string parameters4 = filteredDataTable.Rows[0]["NameOfOrganization"].ToString();

                                    HttpClient client = new HttpClient();

                                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                    // The copy is addressed to the CC row's MobileNo column, not
                                    // to its CCMobileNo column.
                                    var message = new
                                    {
                                        messaging_product = "whatsapp",
                                        to = Convert.ToString(dtCCMobileNo.Rows[0]["MobileNo"]),
                                        type = "template",
                                        template = new
                                        {
                                            name = "pending_inward_supp",
                                            // Change this to your template name
                                            language = new
                                            {
                                                code = "en",
                                                // Change this to your language code
                                            },
                                            components = new[]
                                            {
                                new
                                {
                                    type = "body",
                                    parameters = new[]
                                    {
                                        new
                                        {
                                            type = "text",
                                            text = parameters1.Trim()
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters2.Trim()
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters3.Trim()
                                        },
                                        new
                                        {
                                            type = "text",
                                            text = parameters4.Trim()
                                        }
                                    },
                                },
                            },
                                        },
                                    };

                                    HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, api);
                                    request.Headers.Add("Authorization", "Bearer " + token);
                                    request.Headers.Add("Cookie", "ps_l=0; ps_n=0");

                                    string jsonContent = JsonConvert.SerializeObject(message);
                                    request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                                    try
                                    {
                                        // The copy's result replaces the regular user's response,
                                        // so it is what the next log row and the final return see.
                                        response = await client.SendAsync(request);
                                    }
                                    catch (HttpRequestException ex)
                                    {
                                        response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                                        response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                    }
                                    // The copy is logged under the CC row's number and UserName,
                                    // but with the regular user's template name and template id.
                                    await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log(templateName, Convert.ToString(dtCCMobileNo.Rows[0]["MobileNo"]), Convert.ToString(dtCCMobileNo.Rows[0]["UserName"]), response.ReasonPhrase, (int)response.StatusCode, obj.EntityId, templateId);
                                }
                            }
                            else
                            {
                                // When the pending-inward table is empty, each regular user within
                                // the limit gets a NotFound log row. A user with data but no
                                // matching customer row is not logged.
                                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                                response.ReasonPhrase = MessageBoxMessages.Func_WA_NoDataFound("pending inward");

                                await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log(templateName, mobileNo, userName, response.ReasonPhrase, (int)response.StatusCode, obj.EntityId, templateId);
                            }
                            
                        }
                    }
                }

                // Returns the last response produced in the loop, which may be a CC copy's result.
                return response;
            }
            catch (HttpRequestException ex)
            {
                // This handler returns without writing a log row, unlike the first five send
                // methods.
                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                response.ReasonPhrase = ex.ToString().Replace("\r", "").Replace("\n", " ");
                return response;
            }
        }

        /// <summary>
        /// Builds the PENINW report from PendingInwardSupp rows, exports it, and passes the file to
        /// SendWhatsappFile.SendFile with the whole user list, the test flag and the test number.
        /// Any test-mode handling, limit checks and per-user sending for this report therefore
        /// happen inside SendFile. Without rows it returns NotFound and logs one row per user, with
        /// "Pending Inward" as both the template name and the template id.
        /// </summary>
        public async Task<HttpResponseMessage> PendingInward(GetWhatsappAPIRequest obj)
        {
            HttpResponseMessage response = new HttpResponseMessage();
            try
            {
                int totalCount = 0;
                var dtCheckLicence = await _WhatsappAPIDataProvider.GetCount(obj.EntityId);

                if (dtCheckLicence != null && dtCheckLicence.Rows.Count > 0 && !string.IsNullOrEmpty(dtCheckLicence.Rows[0]["LicenceKey"].ToString()))
                {
                    string licencekey = dtCheckLicence.Rows[0]["LicenceKey"].ToString();
                    licencekey = DotNetExtensions.Decrypt(licencekey.Trim(), key);
                    var parts = licencekey.Split('_');
                    totalCount = Convert.ToInt32(parts[6]);
                }

                if (totalCount > 0)
                {
                    var dtUserList = await _WhatsappAPIDataProvider.GetUserList(obj.WhatsappConfigId, Guid.Empty, 0);

                    // The rows come from PendingInwardSupp, and the same table is both the report
                    // data and the data passed to SendFile.
                    var dt = await _WhatsappAPIDataProvider.PendingInwardSupp(obj.EntityId);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // The rows are registered for the report under the data source name
                        // DataSet1.
                        Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>();
                        dataSources.Add("DataSet1", dt);

                        // The label covers today through seven days ahead, each date printed as dd
                        // MMM yyyy. It only goes to the report as the Filters text; the rows
                        // themselves are whatever PendingInwardSupp returned.
                        DateTime fromDate = DateTime.Now.AddDays(0);
                        DateTime toDate = DateTime.Now.AddDays(7);

                        string Filters = " Order Date From : " + String.Format("{0:dd MMM yyyy}", fromDate) + "  To : " + String.Format("{0:dd MMM yyyy}", toDate);

                        // Both grouping flags are fixed to false and passed as the text "False".
                        bool IsSupplierGroup = false;
                        bool IsItemGroup = false;
                        Dictionary<string, string> parameters = new Dictionary<string, string>();
                        parameters.Add("Filters", Filters);
                        parameters.Add("IsSupplierWise", IsSupplierGroup.ToString());
                        parameters.Add("IsItemWise", IsItemGroup.ToString());

                        // Stored server path from which the report folder is derived.
                        var path = await _WhatsappAPIDataProvider.GetServerPath();


                        var ServerPath = "";
                        // When the stored path contains "\\synoNor-Updates", everything from that
                        // point on is cut off, so the report files are found under the install
                        // root. A match at index 0 is not cut.
                        var POS = path.IndexOf("\\synoNor-Updates");
                        if (POS > 0)
                            ServerPath = path.Remove(POS);
                        else
                            ServerPath = path;

                        // Worked example: for C:\App\synoNor-Updates\bin, POS is 6, the root
                        // becomes C:\App, and the reports folder is C:\App\synoNor-Files\Reports.
                        var FilePath = (System.IO.Path.Combine(ServerPath, "synoNor-Files\\Reports"));

                        // ExportPath is the system temp folder, ReportName is left null, PageCode
                        // PENINW identifies the page, and the report is marked as generated by
                        // "Auto Generated".
                        ReportContext reportContext = new ReportContext()
                        {
                            ReportPath = FilePath,
                            ExportPath = Path.GetTempPath(),
                            ReportName = null,
                            EntityId = obj.EntityId,
                            PageCode = "PENINW",
                            Parameters = parameters,
                            DataSources = dataSources,
                            UserName = "Auto Generated",
                        };

                        var report = ReportFactory.GetReport(reportContext, _DataProviderFactory);

                        Viewer reportViewer = new Viewer(report);
                        // Export produces the file, and its returned path is what SendFile sends.
                        string exportPath = reportViewer.Export();

                        // Endpoint settings are loaded only on this branch, after the report has
                        // been exported, and handed to SendFile as a table.
                        var dtAPIData = await _WhatsappAPIDataProvider.GetAPIData(obj.EntityId);

                        SendWhatsappFile sendWhatsappFile = new SendWhatsappFile(_WhatsappAPIDataProvider);

                        // Whatever SendFile returns becomes the method's result. The limit and the
                        // "Pending Inward" label are passed straight through to it.
                        response = await sendWhatsappFile.SendFile(exportPath, dtUserList, dt, obj.EntityId, obj.IsTest, obj.MobileNo, dtAPIData, totalCount, "Pending Inward");
                    }
                    else
                    {
                        response = new HttpResponseMessage(HttpStatusCode.NotFound);
                        response.ReasonPhrase = MessageBoxMessages.Func_WA_NoDataFound("pending inward");
                        // The no-data log does not check the limit and is written even in test
                        // mode, once for every user in the list.
                        if (dtUserList != null && dtUserList.Rows != null && dtUserList.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtUserList.Rows.Count; i++)
                            {
                                await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log("Pending Inward", dtUserList.Rows[i]["MobileNo"].ToString(), dtUserList.Rows[i]["UserName"].ToString(), response.ReasonPhrase, (int)response.StatusCode, obj.EntityId, "Pending Inward");
                            }
                        }
                    }
                }
                // Default response when the licence gives no limit.
                return response;
            }
            catch (HttpRequestException ex)
            {
                // No log row is written here, and other exception types propagate.
                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                response.ReasonPhrase = ex.ToString().Replace("\r", "").Replace("\n", " ");
                return response;
            }
        }

        /// <summary>
        /// Builds and sends a separate RJWI report for each user, filtered by that user's
        /// CustomerId, so each user receives only their own job-work rows. Each send goes through
        /// SendFile with a one-row user table. Users with no valid CustomerId or no rows get a
        /// NotFound log row instead. The result is the response for the last user.
        /// </summary>
        public async Task<HttpResponseMessage> PendingJobWorkStatus(GetWhatsappAPIRequest obj)
        {
            HttpResponseMessage response = new HttpResponseMessage();
            try
            {
                int totalCount = 0;
                var dtCheckLicence = await _WhatsappAPIDataProvider.GetCount(obj.EntityId);

                if (dtCheckLicence != null && dtCheckLicence.Rows.Count > 0 && !string.IsNullOrEmpty(dtCheckLicence.Rows[0]["LicenceKey"].ToString()))
                {
                    string licencekey = dtCheckLicence.Rows[0]["LicenceKey"].ToString();
                    licencekey = DotNetExtensions.Decrypt(licencekey.Trim(), key);
                    var parts = licencekey.Split('_');
                    totalCount = Convert.ToInt32(parts[6]);
                }

                if (totalCount > 0)
                {
                    var dtUserList = await _WhatsappAPIDataProvider.GetUserList(obj.WhatsappConfigId, Guid.Empty, 0);
                    // With no users nothing is sent or logged, and the default response is
                    // returned.
                    if (dtUserList != null && dtUserList.Rows.Count > 0)
                    {
                        for (int i = 0; i< dtUserList.Rows.Count; i++)
                        {
                            // Clone plus ImportRow makes a one-row table with the same columns, so
                            // SendFile and the no-data log see only the current user.
                            DataTable dtUser = dtUserList.Clone();
                            dtUser.ImportRow(dtUserList.Rows[i]);

                            // A user whose CustomerId is null or not a valid Guid is treated as
                            // having no data.
                            Guid userCustomerId;
                            // The CustomerId cell is parsed from its text form, and the job-work
                            // query runs only when that text is a valid Guid.
                            var dt = Guid.TryParse(dtUserList.Rows[i]["CustomerId"].ToString(), out userCustomerId) ? await _WhatsappAPIDataProvider.PendingJobWorkStatus(obj.EntityId, userCustomerId) : null;
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>();
                                // The user's rows are registered under the data source name
                                // JobWorkItem.
                                dataSources.Add("JobWorkItem", dt);

                                Dictionary<string, string> parameters = new Dictionary<string, string>();
                                DateTime today = DateTime.Now;
                                DateTime startOfMonth = new DateTime(today.Year, today.Month, 1);
                                DateTime endOfMonth = startOfMonth.AddMonths(1).AddDays(-1);
                                
                                // The label is "Till : " followed by today's date in dd MMM yyyy
                                // form. Only this Filters text and FlagForSup, the text "False",
                                // are passed as parameters.
                                var Filters = $"Till : {today:dd MMM yyyy}";

                                parameters.Add("Filters", Filters);
                                parameters.Add("FlagForSup", false.ToString());
                                var path = await _WhatsappAPIDataProvider.GetServerPath();


                                var ServerPath = "";
                                // Same server-path trimming as in PendingInward. The path is read
                                // again for every user who has rows.
                                var POS = path.IndexOf("\\synoNor-Updates");
                                if (POS > 0)
                                    ServerPath = path.Remove(POS);
                                else
                                    ServerPath = path;

                                var FilePath = (System.IO.Path.Combine(ServerPath, "synoNor-Files\\Reports"));
                                // Unlike PendingInward, ReportName is not set here; the context
                                // uses PageCode RJWI.
                                ReportContext reportContext = new ReportContext()
                                {
                                    ReportPath = FilePath,
                                    ExportPath = Path.GetTempPath(),
                                    EntityId = obj.EntityId,
                                    PageCode = "RJWI",
                                    Parameters = parameters,
                                    DataSources = dataSources,
                                    UserName = "Auto Generated"
                                };

                                var report = ReportFactory.GetReport(reportContext, _DataProviderFactory);

                                Viewer reportViewer = new Viewer(report);
                                // A fresh export is produced for each user.
                                string exportPath = reportViewer.Export();

                                // Endpoint settings are also fetched once per user inside the
                                // loop.
                                var dtAPIData = await _WhatsappAPIDataProvider.GetAPIData(obj.EntityId);

                                SendWhatsappFile sendWhatsappFile = new SendWhatsappFile(_WhatsappAPIDataProvider);

                                // Each user's result replaces response, so the return value
                                // reflects only the last user processed. The limit and test flag
                                // are passed through to SendFile for each user.
                                response = await sendWhatsappFile.SendFile(exportPath, dtUser, dt, obj.EntityId, obj.IsTest, obj.MobileNo, dtAPIData, totalCount, "Pending Job Work Status");
                                
                            }
                            else
                            {
                                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                                response.ReasonPhrase = MessageBoxMessages.Func_WA_NoDataFound("Pending Job Work Status");
                                // The no-data row is logged for this one user, whether or not the
                                // run is a test.
                                await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log("Pending Job Work Status", dtUser.Rows[0]["MobileNo"].ToString(), dtUser.Rows[0]["UserName"].ToString(), response.ReasonPhrase, (int)response.StatusCode, obj.EntityId, "Pending Job Work Status");
                            }
                        }
                    }
                }
                // Last user's response, or the default when there were no users or no limit.
                return response;
            }
            catch (HttpRequestException ex)
            {
                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                // The text is flattened to one line for the reason phrase, and no log row is
                // written.
                response.ReasonPhrase = ex.ToString().Replace("\r", "").Replace("\n", " ");
                return response;
            }
        }

        /// <summary>
        /// Returns the provider's contact rows for a user as a list of column-name-to-value
        /// dictionaries, built by ConvertDataTableToDynamicList.
        /// </summary>
        public async Task<IEnumerable<object>> GetContactDetailsUserForMessage(int UserId)
        {
            var dt = await _WhatsappAPIDataProvider.GetContactDetailsUserForMessage(UserId);

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Task.FromResult wraps a value that is already available, so awaiting it simply
            // yields the list.
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Same conversion for the message log rows of the request's entity; only obj.EntityId is
        /// read from the request.
        /// </summary>
        public async Task<IEnumerable<object>> GetWhatsappLogDetails(GetWhatsappAPIRequest obj)
        {
            var dt = await _WhatsappAPIDataProvider.GetWhatsappLogDetails(obj.EntityId);

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}
