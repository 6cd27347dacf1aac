/*
 * Passes metal master requests through to MetalMasterDataProvider and reshapes the results for
 * callers. Query methods turn the provider's DataTable into a list of column-name dictionaries
 * with GlobleFunctionsHelper. Write and check methods return the provider's int or bool unchanged.
 * GetElementDetails reads from ProductionDataProvider instead. ManageEquationValidationAsync does
 * its work in memory: it splits a '+'-separated equation into terms and, depending on the index it
 * is given, either builds a prompt naming the element in one term or computes the weighted sum of
 * every term using the element values supplied.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Data;



namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Apart from the two providers set in the constructor, the class keeps no state between calls,
    /// so each method depends only on its argument and the provider it calls.
    /// </summary>
    public class MetalMasterServiceAsync : ServiceBase, IMetalMasterServiceAsync
    {

        /// <summary>
        /// Source of nearly every result here; all metal, grade, equation and element operations go
        /// through it.
        /// </summary>
        MetalMasterDataProvider metalMasterDataProvider;
        /// <summary>
        /// Used only by GetElementDetails.
        /// </summary>
        ProductionDataProvider productionDataProvider;
   
        /// <summary>
        /// Both providers arrive through the constructor; the mapper is passed on to ServiceBase
        /// and is not used in this class.
        /// </summary>
        public MetalMasterServiceAsync(IMapper mapper, MetalMasterDataProvider _metalMasterDataProvider,ProductionDataProvider _ProductionDataProvider) : base(mapper)
        {
            metalMasterDataProvider = _metalMasterDataProvider;
            productionDataProvider = _ProductionDataProvider;
        }

        /// <summary>
        /// Every query method follows this same pattern: await the provider's DataTable, convert
        /// each row into a dictionary keyed by column name, and return the list. Task.FromResult
        /// wraps a list that is already built, so awaiting it adds no further delay.
        /// </summary>
        public async Task<IEnumerable<object>> FetchMetalnameDuplicateCheckAsync(MetalMasterRequestContext obj)
        {
            DataTable dt = await metalMasterDataProvider.FetchMetalnameDuplicateCheckAsync(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchDetailsAsync()
        {
            DataTable dt = await metalMasterDataProvider.FetchDetailsAsync();
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> SelectDistinctMetalInvoiceGroupAsync(MetalMasterRequestContext obj)
        {
            DataTable dt = await metalMasterDataProvider.SelectDistinctMetalInvoiceGroupAsync(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchMicrostrucutreGradePropertyAsync(MetalMasterRequestContext obj)
        {
            DataTable dt = await metalMasterDataProvider.FetchMicrostrucutreGradePropertyAsync(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the provider's int unchanged; what the number means is decided by the provider.
        /// </summary>
        public async Task<int> InsertMetalMasterAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.InsertMetalMasterAsync(obj);
        }

        public async Task<IEnumerable<object>> GetGradePropertyAsync(MetalMasterRequestContext obj)
        {
            DataTable dt = await metalMasterDataProvider.GetGradePropertyAsync(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetMechGradePropertyAsync(MetalMasterRequestContext obj)
        {
            DataTable dt = await metalMasterDataProvider.GetMechGradePropertyAsync(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchMetalMaterialMappingAsync(MetalMasterRequestContext obj)
        {
            DataTable dt = await metalMasterDataProvider.FetchMetalMaterialMappingAsync(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> DeleteFromMetalMasterAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.DeleteFromMetalMasterAsync(obj);
        }

        public async Task<int> UnBlockFromMetalMasterAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.UnBlockFromMetalMasterAsync(obj);
        }

        public async Task<IEnumerable<object>> FetchMetalMasterLastDensityAsync(MetalMasterRequestContext obj)
        {
            DataTable dt = await metalMasterDataProvider.FetchMetalMasterLastDensityAsync(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchProductionGradeAsync(MetalMasterRequestContext obj)
        {
            DataTable dt = await metalMasterDataProvider.FetchProductionGradeAsync(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchHTCycleDetailAsync(MetalMasterRequestContext obj)
        {
            DataTable dt = await metalMasterDataProvider.FetchHTCycleDetailAsync(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchMechElementDetailsAsync()
        {
            DataTable dt = await metalMasterDataProvider.FetchMechElementDetailsAsync();
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchEquivalentEquationAsync(MetalMasterRequestContext obj)
        {
            DataTable dt = await metalMasterDataProvider.FetchEquivalentEquationAsync(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> DeleteEquationAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.DeleteEquationAsync(obj);
        }

        public async Task<int> InsertEquationAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.InsertEquationAsync(obj);
        }

        public async Task<int> UpdateEquivalentAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.UpdateEquivalentAsync(obj);
        }

        public async Task<int> InsertMechElemetMasterAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.InsertMechElemetMasterAsync(obj);
        }

        /// <summary>
        /// The in-use answer comes back as the provider's raw int; this method does not interpret
        /// it.
        /// </summary>
        public async Task<int> CheckElementInUseAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.CheckElementInUseAsync(obj);
        }

        public async Task<int> DeleteElemetMasterAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.DeleteElemetMasterAsync(obj);
        }

        public async Task<int> UpdateMechElementSeqAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.UpdateMechElementSeqAsync(obj);
        }

        public async Task<int> InsertElemetMasterAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.InsertElemetMasterAsync(obj);
        }

        public async Task<int> UpdateChemicalElementSeqAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.UpdateChemicalElementSeqAsync(obj);
        }

        public async Task<int> UpdateMicrostructureElemetMasterAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.UpdateMicrostructureElemetMasterAsync(obj);
        }

        public async Task<IEnumerable<object>> FetchMicroStructureElementDetailsAsync()
        {
            DataTable dt = await metalMasterDataProvider.FetchMicroStructureElementDetailsAsync();
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> CheckNameAlreadyExistsAsync(MetalMasterRequestContext obj)
        {
            DataTable dt = await metalMasterDataProvider.CheckNameAlreadyExistsAsync(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> SaveDetailsAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.SaveDetailsAsync(obj);
        }

        public async Task<int> UpdateDetailsAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.UpdateDetailsAsync(obj);
        }

        public async Task<IEnumerable<object>> CheckHTIsMappedWtMetalAsync(MetalMasterRequestContext obj)
        {
            DataTable dt = await metalMasterDataProvider.CheckHTIsMappedWtMetalAsync(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Unlike the other write methods, this one returns the provider's bool rather than an int.
        /// </summary>
        public async Task<bool> DeleteDetailAsync(MetalMasterRequestContext obj)
        {
            return await metalMasterDataProvider.DeleteDetailAsync (obj);
        }

        public async Task<IEnumerable<object>> GetElementDetails()
        {
            // The provider call here is synchronous, so the work runs before the method's first
            // await and the returned task is already complete.
            DataTable dt = productionDataProvider.GetElementDetails();
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        
        public async Task<IEnumerable<object>> ManageEquationValidationAsync(EquationValidation obj)
        {
            // ValidationString must not be null, because Split is called on it directly.
            string validString = obj.ValidationString;
            // ElemRowInd picks the mode. An index inside the term range asks for a prompt for that
            // term. An index at or past the term count asks for the final answer.
            Int32 count1 = obj.ElemRowInd;
            // With no '+', the whole string becomes one term. For example, "{0.5*Mn}+{2*Cr}"
            // splits into "{0.5*Mn}" and "{2*Cr}".
            string[] val = validString.Split('+');
            DataTable dtElemRowInd = new DataTable();
            // With no element values supplied, the table gets one row per term. Each row holds the
            // raw term text as ElementName and 0 as ElemVal, so evaluating at this stage yields 0.
            if (obj.LstElemRowInd == null || obj.LstElemRowInd.Count == 0)
            {
                dtElemRowInd.Columns.Add("ElementName", typeof(string));
                dtElemRowInd.Columns.Add("ElemVal", typeof(double));
                for (Int32 i = 0; i < val.Length; i++)
                {
                    DataRow drElemRow = dtElemRowInd.NewRow();
                    drElemRow["ElementName"] = val[i];
                    drElemRow["ElemVal"] = 0;
                    dtElemRowInd.Rows.Add(drElemRow);
                }
            }
            else
            {
                // The converted list must expose an ElemVal column. Its rows must line up with the
                // terms in order, since the evaluation reads row j for term j.
                dtElemRowInd = ApplicationHelper.ToDataTable(obj.LstElemRowInd);
            }

            string name = string.Empty;

            float finalAnswer = 0;
            string lblNameText = string.Empty;
            string txtValueText = string.Empty;
            // Prompt mode: the element name is the term text with braces, spaces, digits, '.', '*'
            // and '/' removed.
            if (count1 < val.Length)
            {

                // Any other character is kept, so "{0.5*Mn}" reduces to "Mn" and the label becomes
                // "enter the value of Mn %". txtValueText stays empty in this mode.
                for (Int32 i = 0; i < val[count1].Length; i++)
                {
                    if (val[count1][i].CompareTo('{') == 0 || val[count1][i].CompareTo('}') == 0)
                    {
                        continue;
                    }
                    else if (val[count1][i].CompareTo(' ') == 0 || (val[count1][i].CompareTo('0') >=0 && val[count1][i].CompareTo('9') <=0) || val[count1][i].CompareTo('.') == 0 || val[count1][i].CompareTo('*') == 0 || val[count1][i].CompareTo('/') == 0)
                    {
                        continue;
                    }
                    name += val[count1][i].ToString();
                }
                lblNameText = "enter the value of " + name + " %";

            }



            // Evaluation mode: each term is reduced to a numeric coefficient, which is multiplied
            // by that term's ElemVal and added to finalAnswer.
            if (!(count1 < val.Length))
            {

                for (Int32 j = 0; j < val.Length; j++)
                {
                    string tempCount = "";

                    // Starts at 1, so a term with no number, such as "Mn", has coefficient 1.
                    float finalValue = 1;

                    // Scanning runs right to left. Digits and '.' build up the number that sits to
                    // the right of the next operator found. Letters match no branch and are
                    // skipped without clearing tempCount.
                    for (Int32 i = val[j].Length - 1; i >= 0; i--)
                    {
                        if (val[j][i].CompareTo(' ') == 0 || val[j][i].CompareTo('{') == 0 || val[j][i].CompareTo('}') == 0)
                        { continue; }
                        else if ((val[j][i].CompareTo('0') >= 0 && val[j][i].CompareTo('9') <= 0) || val[j][i].CompareTo('.') == 0)
                        {
                            // Reversing, appending and reversing again puts the new digit in
                            // front. With tempCount "25" and digit '1', the steps give "52", then
                            // "521", then "125".
                            tempCount = reverseString(tempCount);
                            tempCount += val[j][i].ToString();
                            tempCount = reverseString(tempCount);
                        }
                        else if (val[j][i].CompareTo('*') == 0 || val[j][i].CompareTo('/') == 0)
                        {
                            // On '*', the number read so far (to the right of the operator)
                            // multiplies the coefficient. With no number there, the coefficient is
                            // left unchanged.
                            if (val[j][i].CompareTo('*') == 0)
                            {
                                if (tempCount != string.Empty)
                                    finalValue *= float.Parse(tempCount);
                                else
                                    finalValue *= 1;
                            }
                            else if (val[j][i].CompareTo('/') == 0)
                            {
                                // On '/', the coefficient is divided by the number to the right.
                                // For "12/6", the scan reads "6" and gives 1/6. It then reads "12"
                                // after the slash and multiplies at the end, which gives 2.
                                if (tempCount != string.Empty)
                                    finalValue /= float.Parse(tempCount);
                                else
                                    finalValue *= 1;
                            }
                            // Clearing tempCount lets the next operator or the final step start a
                            // fresh number.
                            tempCount = "";
                        }


                    }
                    // Handles the number left of the leftmost operator, or the whole term when it
                    // has no operator. Tracing "{0.5*Mn}": the '*' sees no number, "0.5" is read
                    // next, and the coefficient becomes 0.5.
                    if (tempCount != string.Empty)
                        finalValue *= float.Parse(tempCount);
                    // ElemVal is read by row position j and parsed as text, and float.Parse uses
                    // the current culture's number format. With a coefficient of 0.5 and an
                    // ElemVal of 1.2, this term adds 0.6.
                    finalAnswer += finalValue * float.Parse(Convert.ToString(dtElemRowInd.Rows[j]["ElemVal"]));


                }
                lblNameText = "Final answer is";
                // The sum is returned as text in txtValueText, next to the fixed label.
                txtValueText = finalAnswer.ToString();

            }

            //For Dataset
            DataSet ds = new DataSet();

            // The first table always has exactly one row, holding the label and value text for
            // either mode.
            DataTable dtnameval = new DataTable();
            dtnameval.Columns.Add("lblNameText", typeof(string));
            dtnameval.Columns.Add("txtValueText", typeof(string));
            
            DataRow drnameval = dtnameval.NewRow();
            drnameval["lblNameText"] = lblNameText;
            drnameval["txtValueText"] = txtValueText;
            dtnameval.Rows.Add(drnameval);
            dtnameval.TableName = "nameTbl";
            ds.Tables.Add(dtnameval);

            // The element table is returned too, either the default zero-valued rows or the
            // caller's converted list, so the caller can supply values for the next call.
            dtElemRowInd.TableName = "elemValTbl";
            ds.Tables.Add(dtElemRowInd);


            // The DataSet, holding "nameTbl" followed by "elemValTbl", is flattened into one list
            // by the helper.
            List<object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the characters of s in reverse order; an empty string comes back empty. Its only
        /// use here is to prepend digits while scanning a term from right to left.
        /// </summary>
        private string reverseString(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }


    }
}
