/*
 * Uploads an exported report file to a WhatsApp file endpoint and, if the upload succeeds, sends a
 * template message whose header refers to the uploaded document by the id the upload returns.
 * SendFile reads the endpoint URLs and bearer token from dtAPIData. It then uses the type string
 * to pick SendMessage for the pending inward report or SendMessagePendingJobWorkStatus for the
 * pending job work status report. Each sender has a test path that messages the single mobileNo
 * and a live path that loops over the dtContact rows. Before every send, each sender compares
 * totalCount with a count that WhatsappAPIDataProvider fetches for the entity. The same provider
 * writes the message log entries.
 */
using System;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;
using DAL;

namespace synoNor.Common.Scheduler
{
    /// <summary>
    /// Holds only the data provider; every HTTP client, request and payload is built inside the
    /// call that uses it, so an instance keeps no state between sends.
    /// </summary>
    public class SendWhatsappFile
    {
        /// <summary>
        /// Used by both senders to fetch the per-entity sent-message count before each send and to
        /// write a log row after most sends.
        /// </summary>
        WhatsappAPIDataProvider _WhatsappAPIDataProvider;

        public SendWhatsappFile(WhatsappAPIDataProvider whatsappAPIDataProvider)
        {
            _WhatsappAPIDataProvider = whatsappAPIDataProvider;
        }

        /// <summary>
        /// exportPath must name a readable file; it is uploaded under its bare file name.
        /// dtContact, dtGrid, entityId, isTest, mobileNo and totalCount are not used here and are
        /// passed unchanged to whichever sender type selects.
        /// </summary>
        public async Task<HttpResponseMessage> SendFile(string exportPath, DataTable dtContact, DataTable dtGrid, int entityId, bool isTest, string mobileNo, DataTable dtAPIData, int totalCount, string type)
        {
            HttpResponseMessage response = new HttpResponseMessage();
            try
            {
                // Only the first row of dtAPIData is read. An empty table throws
                // IndexOutOfRangeException, which the HttpRequestException handler below does not
                // catch, so it reaches the caller.
                string api = dtAPIData.Rows[0]["API"].ToString();
                // fileAPI receives the upload. api is not used in this method; it is handed to the
                // sender as the message endpoint.
                string fileAPI = dtAPIData.Rows[0]["FileAPI"].ToString();
                string token = dtAPIData.Rows[0]["Token"].ToString();

                // Drops the directory so that only the name travels with the document; for
                // example, an exportPath of C:\exports\report.pdf gives report.pdf.
                string FileName = Path.GetFileName(exportPath);

                // ServicePointManager.SecurityProtocol is process-wide, so this assignment also
                // applies to every later connection in the application, not just this upload.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                var client = new HttpClient();
                // The upload is posted to fileAPI; the template message later goes to api.
                var request = new HttpRequestMessage(HttpMethod.Post, fileAPI);
                // The same bearer token authorises both the upload and the template message that
                // follows.
                request.Headers.Add("Authorization", $"Bearer {token}");
                request.Headers.Add("Cookie", "ps_l=0; ps_n=0");
                // The form carries two parts: the messaging_product field and the file itself
                // under the field name "file".
                var content = new MultipartFormDataContent();
                content.Add(new StringContent("whatsapp"), "messaging_product");
                // OpenRead throws if the file is missing or locked; that exception is not an
                // HttpRequestException, so it propagates to the caller.
                var fileStream = System.IO.File.OpenRead(exportPath);
                var fileContent = new StreamContent(fileStream);
                // The part is labelled application/pdf whatever the file's real content is.
                fileContent.Headers.ContentType = new MediaTypeHeaderValue("application/pdf");
                content.Add(fileContent, "file", Path.GetFileName(exportPath));
                request.Content = content;
                // A non-success status does not throw: the code skips the messaging step and
                // returns the failed upload response as it is.
                response = await client.SendAsync(request).ConfigureAwait(false);

                if (response.IsSuccessStatusCode)
                {
                    var responseBody = await response.Content.ReadAsStringAsync();
                    // The upload reply must be JSON with an "id" field. That id is passed as
                    // DocumentId, so the template header attaches the stored file instead of
                    // sending its bytes a second time.
                    dynamic jsonResponse = JsonConvert.DeserializeObject<dynamic>(responseBody);
                    string id = jsonResponse["id"];
                    // type is compared exactly and case-sensitively. Any other value still uploads
                    // the file, but no message is sent.
                    if (type == "Pending Inward")
                        await SendMessage(id, dtContact, FileName, dtGrid, entityId, isTest, mobileNo, api, token, totalCount);
                    else if (type == "Pending Job Work Status")
                        await SendMessagePendingJobWorkStatus(id, dtContact, FileName, dtGrid, entityId, isTest, mobileNo, api, token, totalCount);
                }
                // Returns the upload response even after a message is sent; the sender's own
                // response is awaited and then discarded.
                return response;
            }
            catch (HttpRequestException ex)
            {
                // Only an HttpRequestException from the upload or the reply read ends up here. It
                // becomes a 500 whose ReasonPhrase carries the exception message.
                response = new HttpResponseMessage(System.Net.HttpStatusCode.InternalServerError);
                response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                return response;
            }
        }

        /// <summary>
        /// Send Message For Pending Inward Report
        /// </summary>
        public async Task<HttpResponseMessage> SendMessage(string DocumentId, DataTable dtContact, string FileName, DataTable dtGrid, int entityId, bool isTest, string mobileNo, string api, string token, int totalCount)
        {
            // A new HttpResponseMessage defaults to 200 OK. If nothing is sent, because the gate
            // fails or dtContact is empty, the caller therefore receives that empty 200.
            HttpResponseMessage response = new HttpResponseMessage();
            try
            {
                // Test mode sends one message to mobileNo with the fixed salutation "Dear" and
                // writes no log row; live mode sends one message per contact row and logs each
                // one.
                if (isTest == true)
                {
                    // Reads the Count column from the first row of the returned table; an empty
                    // table throws, and the outer handler returns the default response.
                    var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(entityId);                    
                    // The test gate needs a positive totalCount that is at least Count. For
                    // example, totalCount 5 with Count 5 sends, totalCount 4 with Count 5 does
                    // not, and totalCount 0 never sends.
                    if (totalCount > 0 && totalCount >= Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString()))
                    {
                        DataView dv = dtGrid.DefaultView;
                        dv.Sort = "PendingValue DESC";
                        // ToTable copies the view's rows in PendingValue-descending order, so
                        // later row removal works on the copy, not on dtGrid. dtGrid needs
                        // PendingValue and ItemName columns, and an empty grid makes the row-0
                        // read below throw.
                        DataTable sortedDataTable = dv.ToTable();
                        //Extract Text for itemName for the first row
                        string itemName = sortedDataTable.Rows[0]["ItemName"].ToString();

                        //Text For Parameter 1
                        string parameters1 = "Dear";

                        // Remove the first row for excludeRowCount calculation
                        if (sortedDataTable.Rows.Count > 0)
                        {
                            sortedDataTable.Rows.RemoveAt(0);
                        }
                        // Counts the items that were not named, which is every grid row except the
                        // one with the highest PendingValue.
                        int excludeRowCount = sortedDataTable.Rows.Count;

                        //Text For Parameter 2
                        string parameters2 = "";
                        // Worked example: four grid rows whose top item is Bolts give "Bolts and 3
                        // more items", while a single-row grid gives just "Bolts".
                        if (excludeRowCount > 0)
                        {
                            parameters2 = itemName + " and " + excludeRowCount + " more items";
                        }
                        else
                        {
                            parameters2 = itemName;
                        }

                        // A fresh HttpClient is created for this send and disposed when the using
                        // block ends.
                        using (var client = new HttpClient())
                        {
                            try
                            {
                                // Serialises to the template-message JSON. The header parameter
                                // carries the uploaded document's id and file name, and the two
                                // body parameters fill the pending_inward placeholders in order:
                                // salutation first, item summary second.
                                var message = new
                                {
                                    messaging_product = "whatsapp",
                                    to = mobileNo,
                                    type = "template",
                                    template = new
                                    {
                                        name = "pending_inward",
                                        language = new
                                        {
                                            code = "en"
                                        },
                                        components = new Object[]
                                        {
                                                new // Your Header information
                                                {
                                                    type = "header",
                                                    parameters = new[]
                                                    {
                                                        new
                                                        {
                                                            // DocumentId is the id returned by the upload in
                                                            // SendFile, so this request carries only the
                                                            // reference, not the file.
                                                            type = "document",
                                                            document = new
                                                            {
                                                                id = DocumentId,
                                                                filename = FileName
                                                            }
                                                        }
                                                    }
                                                },
                                                new // Your Body information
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
                                                        }
                                                    }
                                                }
                                        }
                                    }
                                };
                                // The process-wide TLS setting is assigned again before this post,
                                // with the same value SendFile set.
                                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                                string jsonContent = JsonConvert.SerializeObject(message);
                                // The body is sent as UTF-8 JSON; the bearer header is set on this
                                // client only, and the client is discarded after the send.
                                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");
                                                                
                                // Add the API token to the request headers
                                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                                // Make the POST request
                                try
                                {
                                    // A non-success status code does not throw; it stays in
                                    // response and becomes the method's return value.
                                    response = await client.PostAsync(api, content).ConfigureAwait(false);
                                }
                                catch (HttpRequestException ex)
                                {
                                    // Handle the HttpRequestException and return an appropriate response
                                    response = new HttpResponseMessage(System.Net.HttpStatusCode.InternalServerError);
                                    // A transport failure is turned into a 500 carrying the
                                    // exception text, and the method goes on to return it.
                                    response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                }
                            }
                            catch (HttpRequestException ex)
                            {
                                // Handle the HttpRequestException and return an appropriate response
                                return response;
                            }
                        }
                    }
                }
                else
                {
                    // Live loop: each dtContact row needs UserName and MobileNo columns. response
                    // is overwritten for each contact, so only the last send's result survives.
                    for (int i = 0; i < dtContact.Rows.Count; i++)
                    {
                        // The count is fetched again for every contact, so any change to it during
                        // the loop affects the contacts that remain.
                        var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(entityId);                        
                        // The live gate is strict: totalCount must be greater than Count. For
                        // example, totalCount 5 with Count 5 skips this contact, while Count 4
                        // sends.
                        if (totalCount > 0 && totalCount > Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString()))
                        {
                            DataView dv = dtGrid.DefaultView;
                            dv.Sort = "PendingValue DESC";
                            // The grid is sorted and copied again for each contact; since dtGrid
                            // itself is never altered, every contact gets the same item summary.
                            DataTable sortedDataTable = dv.ToTable();

                            //Extract Text for itemName for the first row
                            string itemName = sortedDataTable.Rows[0]["ItemName"].ToString();

                            //Text For Parameter 1
                            string parameters1 = "Mr " + dtContact.Rows[i]["UserName"].ToString();

                            // Remove the first row for excludeRowCount calculation
                            if (sortedDataTable.Rows.Count > 0)
                            {
                                sortedDataTable.Rows.RemoveAt(0);
                            }
                            int excludeRowCount = sortedDataTable.Rows.Count;

                            //Text For Parameter 2
                            string parameters2 = "";
                            if (excludeRowCount > 0)
                            {
                                // Same summary rule as test mode: for example, three grid rows
                                // headed by Nuts give "Nuts and 2 more items".
                                parameters2 = itemName + " and " + excludeRowCount + " more items";
                            }
                            else
                            {
                                parameters2 = itemName;
                            }

                            // Each contact gets its own HttpClient, disposed after that contact's
                            // post and log write.
                            using (var client = new HttpClient())
                            {
                                try
                                {
                                    // Same pending_inward payload as test mode, but addressed to
                                    // this row's MobileNo. The salutation is "Mr " plus UserName,
                                    // so UserName X gives "Mr X", and an empty UserName trims down
                                    // to "Mr".
                                    var message = new
                                    {
                                        messaging_product = "whatsapp",
                                        to = dtContact.Rows[i]["MobileNo"].ToString(),
                                        type = "template",
                                        template = new
                                        {
                                            name = "pending_inward",
                                            language = new
                                            {
                                                code = "en"
                                            },
                                            components = new Object[]
                                            {
                                            new // Your Header information
                                            {
                                                type = "header",
                                                parameters = new[]
                                                {
                                                    new
                                                    {
                                                        type = "document",
                                                        document = new
                                                        {
                                                            id = DocumentId,
                                                            filename = FileName
                                                        }
                                                    }
                                                }
                                            },
                                            new // Your Body information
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
                                                    }
                                                }
                                            }
                                            }
                                        }
                                    };
                                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                                    string jsonContent = JsonConvert.SerializeObject(message);
                                    var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");
                                                                        
                                    // Add the API token to the request headers
                                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                                    // Make the POST request
                                    try
                                    {
                                        // A status error returns normally here and is still logged
                                        // below; only a transport failure takes the catch.
                                        response = await client.PostAsync(api, content).ConfigureAwait(false);
                                    }
                                    catch (HttpRequestException ex)
                                    {
                                        // Handle the HttpRequestException and return an appropriate response
                                        response = new HttpResponseMessage(System.Net.HttpStatusCode.InternalServerError);
                                        // The log call that follows records this contact's number,
                                        // name, ReasonPhrase and numeric status under the "Pending
                                        // Inward" labels, whether the send succeeded or failed.
                                        response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                    }
                                    //Insert WhatsappMessage_Log
                                    await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log("Pending Inward", dtContact.Rows[i]["MobileNo"].ToString(), dtContact.Rows[i]["UserName"].ToString(), response.ReasonPhrase, (int)response.StatusCode, entityId, "Pending Inward");
                                }
                                catch (HttpRequestException ex)
                                {
                                    // Handle the HttpRequestException and return an appropriate response
                                    return response;
                                }
                            }
                        }
                    }
                }                
                // In live mode this returns the last contact's response, in test mode the single
                // send's response, and the default 200 if nothing was sent.
                return response;
            }
            catch (Exception ex)
            {
                // Any exception, such as an empty table, a missing column, a failed count lookup
                // or a failed log write, ends the method here. The response held so far is
                // returned and any remaining contacts are skipped.
                return response;
            }
        }

        /// <summary>
        /// Send Message For Job Work Status Report
        /// </summary>
        public async Task<HttpResponseMessage> SendMessagePendingJobWorkStatus(string DocumentId, DataTable dtContact, string FileName, DataTable dtGrid, int entityId, bool isTest, string mobileNo, string api, string token, int totalCount)
        {
            // Starts as a default 200 OK, which the caller receives unchanged if the gate blocks
            // every send or there are no contacts.
            HttpResponseMessage response = new HttpResponseMessage();
            try
            {
                // Unlike the inward report, test mode here also writes a log row; it uses "Test
                // Message" in the name column, because there is no contact row to read.
                if (isTest == true)
                {
                    var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(entityId);
                    // The same non-strict test gate as SendMessage: a positive totalCount equal to
                    // or above Count allows the single test send.
                    if (totalCount > 0 && totalCount >= Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString()))
                    {
                        //Text For Parameter 1
                        string parameters1 = "Supplier";

                        //Text For Parameter 2
                        string parameters2 = "Pending Job Work Status Report Till Today";

                        //Text For Parameter 3
                        string parameters3 = dtGrid.Rows[0]["NameOfOrganization"].ToString();

                        // The third parameter comes from NameOfOrganization in dtGrid's first row;
                        // the grid is neither sorted nor summarised for this report. An empty grid
                        // throws before this point, and the outer handler absorbs it.
                        using (var client = new HttpClient())
                        {
                            try
                            {
                                // Uses the doc_transaction template with three body parameters in
                                // order: recipient label, report title and organisation name.
                                var message = new
                                {
                                    messaging_product = "whatsapp",
                                    to = mobileNo,
                                    type = "template",
                                    template = new
                                    {
                                        name = "doc_transaction",
                                        language = new
                                        {
                                            code = "en"
                                        },
                                        components = new Object[]
                                        {
                                                new // Your Header information
                                                {
                                                    type = "header",
                                                    parameters = new[]
                                                    {
                                                        new
                                                        {
                                                            // The header again points to the uploaded document
                                                            // by the id from SendFile and by its bare file name.
                                                            type = "document",
                                                            document = new
                                                            {
                                                                id = DocumentId,
                                                                filename = FileName
                                                            }
                                                        }
                                                    }
                                                },
                                                new // Your Body information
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
                                                        }
                                                    }
                                                }
                                        }
                                    }
                                };
                                // Sets the same process-wide TLS value again before serialising
                                // and posting.
                                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                                string jsonContent = JsonConvert.SerializeObject(message);
                                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");
                                                                
                                // Add the API token to the request headers
                                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                                // Make the POST request
                                try
                                {
                                    // A status error is kept in response and logged; only a
                                    // transport failure takes the catch below.
                                    response = await client.PostAsync(api, content).ConfigureAwait(false);
                                }
                                catch (HttpRequestException ex)
                                {
                                    // Handle the HttpRequestException and return an appropriate response
                                    response = new HttpResponseMessage(System.Net.HttpStatusCode.InternalServerError);
                                    // After this, the log row uses mobileNo and "Test Message"
                                    // together with ReasonPhrase and the numeric status, so both
                                    // failed and successful test sends are recorded.
                                    response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                }
                                //Insert WhatsappMessage_Log
                                await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log("Pending Job Work Status", mobileNo, "Test Message", response.ReasonPhrase, (int)response.StatusCode, entityId, "Pending Job Work Status");
                            }
                            catch (HttpRequestException ex)
                            {
                                // Handle the HttpRequestException and return an appropriate response
                                return response;
                            }
                        }
                    }
                }
                else
                {
                    // Live loop over dtContact: each row needs UserName and MobileNo. Each
                    // iteration replaces response, so the caller sees only the last contact's
                    // outcome.
                    for (int i = 0; i < dtContact.Rows.Count; i++)
                    {
                        var dtGetCountSendMessage = await _WhatsappAPIDataProvider.GetCountSendMessage(entityId);
                        // The count is fetched fresh for each contact, and the gate is strict:
                        // totalCount 3 against Count 3 skips this contact, while Count 2 sends.
                        if (totalCount > 0 && totalCount > Convert.ToInt32(dtGetCountSendMessage.Rows[0]["Count"].ToString()))
                        {
                            //Text For Parameter 1
                            string parameters1 = dtContact.Rows[i]["UserName"].ToString();

                            //Text For Parameter 2
                            string parameters2 = "Pending Job Work Status Report till today";

                            //Text For Parameter 3
                            string parameters3 = dtGrid.Rows[0]["NameOfOrganization"].ToString();

                            // A new HttpClient is created per contact and disposed once that
                            // contact's post and log write are done.
                            using (var client = new HttpClient())
                            {
                                try
                                {
                                    // Addressed to the row's MobileNo. The first parameter is the
                                    // bare UserName with no prefix, and the report title differs
                                    // from test mode only in the lower-case "till".
                                    var message = new
                                    {
                                        messaging_product = "whatsapp",
                                        to = dtContact.Rows[i]["MobileNo"].ToString(),
                                        type = "template",
                                        template = new
                                        {
                                            name = "doc_transaction",
                                            language = new
                                            {
                                                code = "en"
                                            },
                                            components = new Object[]
                                            {
                                            new // Your Header information
                                            {
                                                type = "header",
                                                parameters = new[]
                                                {
                                                    new
                                                    {
                                                        type = "document",
                                                        document = new
                                                        {
                                                            id = DocumentId,
                                                            filename = FileName
                                                        }
                                                    }
                                                }
                                            },
                                            new // Your Body information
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
                                                    }
                                                }
                                            }
                                            }
                                        }
                                    };
                                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                                    string jsonContent = JsonConvert.SerializeObject(message);
                                    var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");                                    
                                    
                                    // Add the API token to the request headers
                                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                                    // Make the POST request
                                    try
                                    {
                                        // A non-success status is returned normally, so it is
                                        // logged like a success with its own status code.
                                        response = await client.PostAsync(api, content).ConfigureAwait(false);
                                    }
                                    catch (HttpRequestException ex)
                                    {
                                        // Handle the HttpRequestException and return an appropriate response
                                        response = new HttpResponseMessage(System.Net.HttpStatusCode.InternalServerError);
                                        // A transport failure becomes a 500 with the exception
                                        // text in ReasonPhrase, and the log row below records that
                                        // 500 for this contact.
                                        response.ReasonPhrase = "Error occurred during HTTP request: " + ex.Message;
                                    }
                                    //Insert WhatsappMessage_Log
                                    await _WhatsappAPIDataProvider.InsertWhatsappMessage_Log("Pending Job Work Status", dtContact.Rows[i]["MobileNo"].ToString(), dtContact.Rows[i]["UserName"].ToString(), response.ReasonPhrase, (int)response.StatusCode, entityId, "Pending Job Work Status");
                                }
                                catch (HttpRequestException ex)
                                {
                                    // Handle the HttpRequestException and return an appropriate response
                                    return response;
                                }
                            }
                        }
                    }
                }
                // Returns the last response assigned: the final contact's in live mode, the single
                // send's in test mode, or the default 200 when the gate blocked every send.
                return response;
            }
            catch (Exception ex)
            {
                // Any exception from data access, table reads or logging stops the loop here and
                // returns the response held so far, so remaining contacts receive nothing.
                return response;
            }
        }
    }
}
