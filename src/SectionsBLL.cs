/*
 * Validates and writes section records, and reads them back as typed lists. Each write method
 * opens its own dbHandler and runs CheckValidation on that same handler. It calls SectionsService
 * only when no validation entries come back, then commits, or rolls back when entries exist or an
 * exception is thrown. Read methods open a separate handler, take a DataTable from the service and
 * convert it with Helper.DataTableToList. Callers tell success from rejection by whether the
 * returned list is empty.
 */
namespace EDMSAPI
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Net;
    using System.Net.Http;
    public  class SectionsBLL
    {
        
		public List<EdmsValidation> PutSections(Sections Sections)
        {
            // The handler is created before the try block so the catch can still reach it and roll
            // it back.
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                // Validation runs on the same handler as the write that follows, so the duplicate
                // lookups and the write are closed by the same Commit or RollBack.
                lsterr = CheckValidation(Sections, dbHandler);
                if (lsterr.Count == 0)
                {
                    SectionsService objSectionsService = new SectionsService();
                    // The service's return value is stored back into SectionId on the caller's
                    // object, so the caller can read it after this method returns.
                    Sections.SectionId = objSectionsService.PutSections(Sections, dbHandler);
                    dbHandler.Commit();
                    return lsterr;
                }
                else
                {
                    // A non-empty list means at least one duplicate was found. The service is
                    // never called on this path, and the list goes back to the caller as built.
                    dbHandler.RollBack();
                    return lsterr;
                }
            }
            catch (Exception err)
            {
                // A failure in validation or in the write is rolled back and then rethrown, so the
                // caller gets an exception rather than a list.
                dbHandler.RollBack();
                throw err;
            }
        }
        /// <summary>
        /// Follows PutSections step for step, except that the service's result is not written back
        /// onto the Sections object.
        /// </summary>
        public List<EdmsValidation> PostSections(Sections Sections)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                lsterr = CheckValidation(Sections, dbHandler);
                if (lsterr.Count == 0)
                {
                    SectionsService objSectionsService = new SectionsService();
                    objSectionsService.PostSections(Sections, dbHandler);

                    dbHandler.Commit();
                    return lsterr;
                }
                else
                {
                    dbHandler.RollBack();
                    return lsterr;
                }
            }
            catch (Exception err)
            {
                dbHandler.RollBack();
                throw err;
            }
        }
        public HttpResponseMessage DeleteSections(int SectionId)  
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                SectionsService objSectionsService = new SectionsService();
                objSectionsService.DeleteSections(SectionId, dbHandler);
                // Delete does no duplicate validation. OK is returned only after Commit completes,
                // and any failure surfaces as a rethrown exception rather than as an error status.
                dbHandler.Commit();
                return new HttpResponseMessage(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                dbHandler.RollBack();
                throw err;
            }
        }
                
        public IEnumerable<Sections> GetSections(int SectionId = 0)
        {
            try
            {
                var objSectionsService = new SectionsService();
                var table = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                // SectionId defaults to 0 and is passed to the service unchanged; this layer adds
                // no filtering of its own.
                table = objSectionsService.GetSections(dbHandler, SectionId);
                var Sectionslst = Helper.DataTableToList<Sections>(table);
                return Sectionslst;
            }
            catch (Exception err)
            {
                throw err;
            }
        }       
        public IEnumerable<SectionsList> GetSectionsList(string SectionType,int SectionId = 0)
        {
            try
            {
                var objSectionsService = new SectionsService();
                var table = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                // SectionType is forwarded alongside SectionId, and the rows are mapped to
                // SectionsList rather than Sections.
                table = objSectionsService.GetSectionsList(dbHandler, SectionType, SectionId);
                var Sectionslst = Helper.DataTableToList<SectionsList>(table);
                return Sectionslst;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public List<EdmsValidation> CheckValidation(Sections Sections, dbHandler dbHandler)
        {
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                SectionsService objSectionsService = new SectionsService();
                // Each field gets its own count call, which passes an empty string for the other
                // field together with the record's own SectionId. For example, if only the name
                // matches, one entry with Id "SectionName" is returned; if both match, two entries
                // come back, name first.
                if (objSectionsService.GetSectionsCount(dbHandler, Sections.SectionName, "",Sections.SectionId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "SectionName", Message = "Duplicate Section Name" });
                if (objSectionsService.GetSectionsCount(dbHandler, "", Sections.SectionShortName, Sections.SectionId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "SectionShortName", Message = "Duplicate Section Short Name" });
                return lsterr;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
