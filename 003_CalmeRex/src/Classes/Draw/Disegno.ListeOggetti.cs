/*
 * Manages lists of drawing objects on the MetaDraw surface held in mdisegno: it converts object
 * types, selects and deselects handle lists, gathers the objects tied to a selection, copies and
 * renames them, checks symbol, SHS_ and designation links, and changes line widths and text fonts.
 * Nearly every method works by moving the control's shared Current pointer to a handle and then
 * reading or writing that object's properties and tags, so a call changes Current unless it saves
 * and restores it. Links between objects are kept in ID tag prefixes such as SYM_, SHS_, HS_,
 * DES_, LINK_ and DIM_, which sGetIdType classifies. Copying relies on CopiaSelezione to place
 * objects in ProgramHub.SorgenteCopia and on htCopiaListaLinks to snapshot link endpoints.
 * IncollaListaLinksCopiati then gives the pasted objects fresh IDs and merges their links into
 * htListaLink.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelvaTec.SecurityEngine;
using BTIS.MetaDraw;

namespace CalmeRex.Classes.Draw
{
    public partial class Disegno : UserControl
    {

        #region methodClass

        /// <summary>
        /// Converts each handle with ConvertObjects and keeps only results that resolve. A handle
        /// that is missing, or whose type is not objTypeFrom, yields 0, which bObjectExist rejects.
        /// The output can therefore be shorter than the input, but it keeps the input order.
        /// </summary>
        public List<ObjHandle> listConvertListObjects(List<ObjHandle> listHandlersToCovert, ObjectTypes objTypeFrom, ObjectTypes objTypeTo)
        {
            List<ObjHandle> lstConvertedObjects = new List<ObjHandle>();
            ObjHandle ohConvertedObj = 0;

            foreach (ObjHandle ahItem in listHandlersToCovert)
            {
                ohConvertedObj = ConvertObjects(ahItem, objTypeFrom, objTypeTo);
                if (bObjectExist(ohConvertedObj))
                {
                    lstConvertedObjects.Add(ohConvertedObj);
                }
            }
            return lstConvertedObjects;
        }

        /// <summary>
        /// Returns the handle read back from Current after retyping. It returns 0 when the handle
        /// does not resolve or its type differs from objTypeFrom. Current is left on the object and
        /// not restored.
        /// </summary>
        public ObjHandle ConvertObjects(ObjHandle ohObjHandle, ObjectTypes objTypeFrom, ObjectTypes objTypeTo)
        {
            ObjHandle ohConvert = 0;
            if (bObjectExist(ohObjHandle))
            {
                mdisegno.Current = ohObjHandle;
                if (mdisegno.ObjType == objTypeFrom)
                {
                    // Retyping acts on the Current object, so Current must already be set to the
                    // handle.
                    mdisegno.ObjType = objTypeTo;
                    ohConvert = mdisegno.Current;
                }
            }

            return ohConvert;
        }
        /// <summary>
        /// Tests existence by assigning the handle to Current and checking whether Current reads
        /// back nonzero. The caller's Current is saved first and restored afterwards, so the probe
        /// leaves the pointer where it was. A handle of 0 reads back 0 and returns false.
        /// </summary>
        public bool bObjectExist(ObjHandle ohObjHandle)
        {
            bool bObjectExist = false;
            ObjHandle oCurrentObj = mdisegno.Current;

            mdisegno.ObjMove(ObjMove.First );
            mdisegno.Current = ohObjHandle ;

            if (mdisegno.Current != 0)
            {
                bObjectExist = true;
            }
            mdisegno.Current = oCurrentObj;

            return bObjectExist;
        }

        /// <summary>
        /// Works on the MetaDraw instance passed in, not on mdisegno; a null instance is ignored.
        /// </summary>
        public static void DeselezionaTutto(MetaDraw oMDDis)
        {
            if (oMDDis == null) return;

            // The walk starts at the first selected object. The loop runs until ObjMove leaves
            // Current at 0.
            oMDDis.ObjMove(ObjMove.FirstSelected);
            for (; oMDDis.Current != 0; )
            {
                oMDDis.ObjSelected = false;
                oMDDis.ObjMove(ObjMove.NextVisible);
            }
        }

        /// <summary>
        /// Marks each handle in the list as selected and skips entries that do not resolve, that
        /// is, where Current reads 0 after assignment. Existing selections are not cleared first.
        /// Entries must be ObjHandle values or the foreach cast throws. Current ends on the first
        /// object.
        /// </summary>
        public void SelezionaLista(ArrayList alListaHandle)
        {
            mdisegno.ObjMove(ObjMove.First);
            foreach (ObjHandle ohhandle in alListaHandle)
            {
                mdisegno.Current = ohhandle;
                if (mdisegno.Current != 0)
                {
                    mdisegno.ObjSelected = true;
                }
            }
            mdisegno.ObjMove(ObjMove.First);
        }

        /// <summary>
        /// Returns the handles to drop from a selection: every entry whose ID type is neither SHS_
        /// nor HS_. This includes handles that do not resolve and objects with no ID, because
        /// sGetIdType returns "" for null.
        /// </summary>
        public ArrayList alRemoveNotSelectable(ArrayList alListaHandle)
        {
            ArrayList alUnSelectableHh = new ArrayList();
            string sTagId;
            string sIdType;
            bool bInserisci = false;

            foreach (ObjHandle o in alListaHandle)
            {
                mdisegno.Current = o;
                bInserisci = false;
                if (mdisegno.Current != 0)
                {
                    sTagId = (string)mdisegno.get_ObjTags("ID");
                    sIdType = sGetIdType(sTagId);
                    switch (sIdType)
                    {
                        case "":
                            break;
                        case "SHS_":
                            bInserisci = true;
                            break;
                        case "HS_":
                            bInserisci = true;
                            break;
                        default:
                            break;
                    }
                }

                if (!bInserisci)
                {
                    alUnSelectableHh.Add(o);
                }
            }

            return alUnSelectableHh;
        }
        /// <summary>
        /// Copies the selection and its dependent objects into ProgramHub.SorgenteCopia and returns
        /// a map from each original handle to its copy's handle. Dependents from
        /// alRecuperaHandleNNSel come first, followed by the selection entries not already present.
        /// For each object, the client-coordinate bounds and any nonzero line width are stored as
        /// tags on the copy.
        /// </summary>
        private SortedList CopiaSelezione(ArrayList currentHandleList)
        {
            ArrayList altmpHandleList = new ArrayList();
            SortedList slHandleOrigCopia = new SortedList();
            ObjHandle ohCopia = 0;

            altmpHandleList = alRecuperaHandleNNSel(currentHandleList);
            foreach (ObjHandle o in currentHandleList)
            {
                // Keeps an object that is both selected and a dependent from being copied twice; a
                // repeated key would also make SortedList.Add throw.
                if (!altmpHandleList.Contains(o))
                {
                    altmpHandleList.Add(o);
                }
            }

            foreach (ObjHandle o in altmpHandleList)
            {
                mdisegno.Current = o;

                string sId = (string)mdisegno.get_ObjTags("ID");
                // The code treats SorgenteCopia.Current, read after PictureClip is assigned, as
                // the new copy, so the tag writes below go to the copy and not to the original.
                ProgramHub.SorgenteCopia.PictureClip = mdisegno.PictureClip;
                ohCopia = ProgramHub.SorgenteCopia.Current;
                slHandleOrigCopia.Add(o, ohCopia);

                Rectangle rRectBound = mdisegno.ObjGetBounds(CoordType.CoordClient);
                ProgramHub.SorgenteCopia.set_ObjTags("rectX", rRectBound.X);
                ProgramHub.SorgenteCopia.set_ObjTags("rectY", rRectBound.Y);
                ProgramHub.SorgenteCopia.set_ObjTags("rectW", rRectBound.Width);
                ProgramHub.SorgenteCopia.set_ObjTags("rectH", rRectBound.Height);

                // A zero line width is not recorded, so no LineW tag is written for such objects.
                if (mdisegno.LineWidth != 0)
                    ProgramHub.SorgenteCopia.set_ObjTags("LineW", (mdisegno.LineWidth));

            }
            return slHandleOrigCopia;
        }
        /// <summary>
        /// Gathers the objects tied to the selection in three groups, appended in this order: SHS_
        /// objects of symbols, link labels of dimension lines, and designations of symbols and
        /// links. There is no de-duplication across the three lists.
        /// </summary>
        private ArrayList alRecuperaHandleNNSel(ArrayList alListaSelezionati)
        {
            ArrayList alHandleNotSelezionato = new ArrayList();
            ArrayList alHandleSHSTmp = new ArrayList();
            ArrayList alHandleDimTmp = new ArrayList();
            ArrayList alHandleDesTmp = new ArrayList();
            ;
            alHandleSHSTmp = alRecuperaHanldeSHS(alListaSelezionati);
            alHandleDimTmp = alRecuperaHanldeDimLineLink(alListaSelezionati);
            alHandleDesTmp = alRecuperaHanldeDesignazioni(alListaSelezionati);

            foreach (ObjHandle o in alHandleSHSTmp)
            {
                alHandleNotSelezionato.Add(o);
            }
            foreach (ObjHandle o in alHandleDimTmp)
            {
                alHandleNotSelezionato.Add(o);
            }
            foreach (ObjHandle o in alHandleDesTmp)
            {
                alHandleNotSelezionato.Add(o);
            }
            return alHandleNotSelezionato;
        }
        /// <summary>
        /// For each selected SYM_ object, collects every object that FindObjectTags finds for
        /// "SHS_" plus the symbol ID. The first call positions Current on a match and each FindNext
        /// call advances it. The walk ends when Current becomes 0, and Current is not restored.
        /// </summary>
        private ArrayList alRecuperaHanldeSHS(ArrayList alListaSelezionati)
        {
            ArrayList alHandleNotSelezionato = new ArrayList();
            string sIdTmp = "";
            object sTagId;

            foreach (ObjHandle o in alListaSelezionati)
            {
                mdisegno.Current = o;
                sTagId = mdisegno.get_ObjTags("ID");
                sIdTmp = (string)sTagId;
                // Null IDs and non-SYM_ objects contribute nothing.
                if (sIdTmp != null && sIdTmp.StartsWith("SYM_"))
                {
                    if (mdisegno.FindObjectTags("ID", "SHS_" + sIdTmp, FindTagsFlags.IdcaseExact) > 0)
                    {
                        while (mdisegno.Current != 0)
                        {
                            alHandleNotSelezionato.Add(mdisegno.Current);
                            mdisegno.FindObjectTags("ID", "SHS_" + sIdTmp, FindTagsFlags.IdcaseExact | FindTagsFlags.FindNext);
                        }
                    }
                }
            }
            return alHandleNotSelezionato;
        }
        /// <summary>
        /// For each DIM_ object that is not a DIM_QUOTA one, adds its LinkLabel object when that
        /// label is not already in the selection and resolves. Any exception ends the scan and
        /// returns what was collected so far. The exception's Source is set but the exception is
        /// not rethrown.
        /// </summary>
        private ArrayList alRecuperaHanldeDimLineLink(ArrayList alListaSelezionati)
        {
            ArrayList alHandleNotSelezionato = new ArrayList();
            string sIdTmp = "";
            string sManhollsTmp = "";
            object sTagId;

            try
            {
                foreach (ObjHandle o in alListaSelezionati)
                {
                    mdisegno.Current = o;
                    sTagId = (string)mdisegno.get_ObjTags("ID");
                    sIdTmp = sTagId as string;
                    if (sIdTmp != null && sIdTmp.StartsWith("DIM_") && !sIdTmp.StartsWith("DIM_QUOTA") && !alListaSelezionati.Contains(mdisegno.LinkLabel))
                    {
                        mdisegno.Current = mdisegno.LinkLabel;
                        if (mdisegno.Current != 0)
                            alHandleNotSelezionato.Add(mdisegno.Current);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Source = "alRecuperaHanldeDimLineLink";
            }
            return alHandleNotSelezionato;
        }
        /// <summary>
        /// Collects the designation objects for every selected SYM_ or LINK_ object, searching for
        /// "DES_" plus the object's ID. It uses the same find-then-FindNext walk as
        /// alRecuperaHanldeSHS.
        /// </summary>
        private ArrayList alRecuperaHanldeDesignazioni(ArrayList alListaSelezionati)
        {
            ArrayList alHandleNotSelezionato = new ArrayList();
            string sIdTmp = "";
            object sTagId;

            foreach (ObjHandle o in alListaSelezionati)
            {
                mdisegno.Current = o;
                sTagId = (string)mdisegno.get_ObjTags("ID");
                sIdTmp = sTagId as string;
                if (sIdTmp != null)
                {
                    if (sIdTmp.StartsWith("SYM_") || sIdTmp.StartsWith("LINK_"))
                    {
                        if (mdisegno.FindObjectTags("ID", "DES_" + sIdTmp, FindTagsFlags.IdcaseExact) > 0)
                        {
                            while (mdisegno.Current != 0)
                            {
                                alHandleNotSelezionato.Add(mdisegno.Current);
                                mdisegno.FindObjectTags("ID", "DES_" + sIdTmp, FindTagsFlags.IdcaseExact | FindTagsFlags.FindNext);
                            }
                        }
                    }
                }
            }
            return alHandleNotSelezionato;
        }
        /// <summary>
        /// Builds a new table, keyed by the same IDs, holding new Link objects with the Start and
        /// End of each LINK_ object in the list as recorded in htListaLink. LINK_ objects with no
        /// entry in htListaLink are skipped. A LINK_ ID repeated in the list makes Hashtable.Add
        /// throw.
        /// </summary>
        private Hashtable htCopiaListaLinks(IList ilOhOrigList)
        {
            Hashtable htListaLinkTmp = new Hashtable();
            foreach (ObjHandle o in ilOhOrigList)
            {
                mdisegno.Current = o;
                if (mdisegno.Current != 0)
                {
                    if (mdisegno.get_ObjTags("ID") != null)
                    {
                        string sIdTmp = mdisegno.get_ObjTags("ID").ToString();

                        if (sIdTmp.StartsWith("LINK_"))
                        {
                            if (htListaLink.ContainsKey(sIdTmp))
                            {
                                string sStartLinkTmp = ((Link)htListaLink[sIdTmp]).Start;
                                string sEndLinkTmp = ((Link)htListaLink[sIdTmp]).End;

                                Link lkTmp = new Link(sStartLinkTmp, sEndLinkTmp);

                                htListaLinkTmp.Add(sIdTmp, lkTmp);
                            }
                        }
                    }
                }
            }
            return htListaLinkTmp;
        }
        /// <summary>
        /// Gathers the OggettiCopiati handles that still resolve in the copy source and gives them
        /// new IDs through RenewIDTags, which also rewrites the table passed by ref. Only after
        /// that are the table's entries merged into htListaLink. Because renaming comes first, the
        /// copied links are added under their new keys. Any key already in htListaLink keeps its
        /// existing entry and the copy's entry is dropped.
        /// </summary>
        private void IncollaListaLinksCopiati(ref Hashtable htListaLinkCopiati)
        {
            ArrayList alHandlersTmp = new ArrayList();

            foreach (OggettoCopia oTmp in ProgramHub.OggettiCopiati)
            {
                ProgramHub.SorgenteCopia.Current = oTmp.Handle;
                if (ProgramHub.SorgenteCopia.Current != 0)
                {
                    alHandlersTmp.Add(oTmp.Handle);
                }
            }
            //Rinomina ID dopo copia
            RenewIDTags(alHandlersTmp, ref htListaLinkCopiati);
            //inserisce la copia della lista dei link nella lista principale
            foreach (object o in htListaLinkCopiati.Keys)
            {
                if (!htListaLink.ContainsKey(o))
                {
                    htListaLink.Add(o, htListaLinkCopiati[o]);
                }
            }
        }
        /// <summary>
        /// The order matters. htGetRenewTag must build the full old-to-new ID map before
        /// ReplaceInTags rewrites tags, because IDs such as SHS_ and DES_ ones contain other
        /// objects' IDs. UpdateListaLinksCopiati then uses the same map to rekey the links and
        /// rewrite their endpoints.
        /// </summary>
        private void RenewIDTags(IList ilOhCopiaList, ref Hashtable htListaLinkCopiati)
        {
            Hashtable htRenewTag = new Hashtable();

            htRenewTag = htGetRenewTag(ilOhCopiaList);
            ReplaceInTags(ilOhCopiaList, htRenewTag);
            UpdateListaLinksCopiati(htRenewTag, ref htListaLinkCopiati);
        }
        /// <summary>
        /// Maps each copied object's current ID to its new one. IDs whose type RenewID does not
        /// regenerate map to themselves, so ReplaceInTags writes the same text back for them. The
        /// copied objects' IDs must be distinct, since Hashtable.Add throws on a repeated key.
        /// </summary>
        private Hashtable htGetRenewTag(IList ilOhCopiaList)
        {
            Hashtable htRenewTag = new Hashtable();
            foreach (ObjHandle o in ilOhCopiaList)
            {
                ProgramHub.SorgenteCopia.Current = o;
                if (ProgramHub.SorgenteCopia.Current != 0)
                {
                    if (ProgramHub.SorgenteCopia.get_ObjTags("ID") != null)
                    {
                        Object oTmp = ProgramHub.SorgenteCopia.get_ObjTags("ID");
                        Object oRenew = new object();
                        oRenew = RenewID(oTmp, o);
                        htRenewTag.Add(oTmp, oRenew);
                    }
                }
            }
            return htRenewTag;
        }
        /// <summary>
        /// Rewrites each copied object's ID by replacing every old ID from the map with its new
        /// value, as plain substring replacement. For example, with SYM_ab mapped to SYM_x9, an
        /// object tagged SHS_SYM_ab_0 ends up as SHS_SYM_x9_0 and so stays tied to its copied
        /// symbol.
        /// </summary>
        private void ReplaceInTags(IList ilOhCopiaList, Hashtable htRenewTag)
        {
            object oTmp = null;

            foreach (ObjHandle o in ilOhCopiaList)
            {
                ProgramHub.SorgenteCopia.Current = o;
                if (ProgramHub.SorgenteCopia.Current != 0)
                {
                    oTmp = ProgramHub.SorgenteCopia.get_ObjTags("ID");
                    if (oTmp != null)
                    {
                        foreach (String s in htRenewTag.Keys)
                        {
                            string sValueTmp = (string)htRenewTag[s];
                            oTmp = oTmp.ToString().Replace(s, sValueTmp);
                        }
                        ProgramHub.SorgenteCopia.set_ObjTags("ID", oTmp);
                    }
                }
            }
        }
        /// <summary>
        /// SYM_, HS_, LINK_ and DIM_ IDs keep their prefix and get an MD5 hash of the copy's handle
        /// plus the current OLE Automation date. ALFANUMERICO IDs become the bare hash. Other
        /// types, such as SHS_, DES_, DIM_QUOTA_ and OVERLAP_, return the original tag unchanged,
        /// as do handles that do not resolve.
        /// </summary>
        private object RenewID(object oTagID, ObjHandle oh)
        {
            object oCopiaTag = oTagID;
            string sTagId = oTagID.ToString();
            string sIdType = "";
            sIdType = sGetIdType(sTagId);
            ProgramHub.SorgenteCopia.Current = oh;

            if (ProgramHub.SorgenteCopia.Current != 0)
            {
                switch (sIdType)
                {
                    case "SYM_":
                        oCopiaTag = sIdType + MD5Calc.CalculateMD5Hash(ProgramHub.SorgenteCopia.Current.ToString() + DateTime.Now.ToOADate().ToString());
                        break;
                    case "HS_":
                        oCopiaTag = sIdType + MD5Calc.CalculateMD5Hash(ProgramHub.SorgenteCopia.Current.ToString() + DateTime.Now.ToOADate().ToString());
                        break;
                    case "LINK_":
                        oCopiaTag = sIdType + MD5Calc.CalculateMD5Hash(ProgramHub.SorgenteCopia.Current.ToString() + DateTime.Now.ToOADate().ToString());
                        break;
                    case "DIM_":
                        oCopiaTag = sIdType + MD5Calc.CalculateMD5Hash(ProgramHub.SorgenteCopia.Current.ToString() + DateTime.Now.ToOADate().ToString());
                        break;
                    case "ALFANUMERICO":
                        oCopiaTag = MD5Calc.CalculateMD5Hash(ProgramHub.SorgenteCopia.Current.ToString() + DateTime.Now.ToOADate().ToString());
                        break;
                    default:
                        break;
                }
            }
            return oCopiaTag;
        }
        /// <summary>
        /// Classifies an ID by its prefix. The checks run in sequence and a later match overwrites
        /// an earlier one, so DIM_QUOTA_7 first matches DIM_ and ends as DIM_QUOTA_. Null and empty
        /// IDs give "", and any other non-empty ID with no known prefix gives ALFANUMERICO.
        /// </summary>
        public string sGetIdType(string sTagId)
        {
            string sIdType = "";

            if (sTagId != null)
            {
                if (sTagId.StartsWith("SYM_"))
                {
                    sIdType = "SYM_";
                }
                if (sTagId.StartsWith("HS_"))
                {
                    sIdType = "HS_";
                }
                if (sTagId.StartsWith("SHS_"))
                {
                    sIdType = "SHS_";
                }
                if (sTagId.StartsWith("DES_"))
                {
                    sIdType = "DES_";
                }
                if (sTagId.StartsWith("LINK_"))
                {
                    sIdType = "LINK_";
                }
                if (sTagId.StartsWith("DIM_"))
                {
                    sIdType = "DIM_";
                }
                if (sTagId.StartsWith("DIM_QUOTA_"))
                {
                    sIdType = "DIM_QUOTA_";
                }
                if (sTagId.StartsWith("OVERLAP_"))
                {
                    sIdType = "OVERLAP_";
                }

                if (sIdType.Equals("") && !sTagId.Equals(""))
                {
                    sIdType = "ALFANUMERICO";
                }
            }
            return sIdType;
        }
        /// <summary>
        /// Brings the copied link table in line with the new IDs in two passes. The first pass
        /// re-adds each renamed link under its new key and removes the old key. This is allowed
        /// during the loop because the loop walks htRenewTag's keys and not htListaLinkCopiati's.
        /// The second pass rewrites every link's Start and End.
        /// </summary>
        private void UpdateListaLinksCopiati(Hashtable htRenewTag, ref Hashtable htListaLinkCopiati)
        {
            Hashtable htListaLinkCopiatiTmp = null;

            //aggiorna gli IDTag dei link copiati
            foreach (String s in htRenewTag.Keys)
            {
                string sValueTmp = (string)htRenewTag[s];
                // Only IDs that are keys of the copied link table are rekeyed; non-link IDs in the
                // map are ignored here.
                if (htListaLinkCopiati.ContainsKey(s))
                {
                    Link lkTmp = (Link)htListaLinkCopiati[s];
                    htListaLinkCopiati.Add(sValueTmp, lkTmp);
                    htListaLinkCopiati.Remove(s);
                }
            }

            htListaLinkCopiatiTmp = new Hashtable();
            htListaLinkCopiatiTmp.Clear();

            //aggiorna i link di start e end dei link copiati
            if (htListaLinkCopiati.Count > 0)
            {
                // Rewritten links go into a separate table and are copied back afterwards, because
                // assigning into htListaLinkCopiati while enumerating its Keys would invalidate
                // the enumerator.
                foreach (object o in htListaLinkCopiati.Keys)
                {
                    string sStartLinkTmp = ((Link)htListaLinkCopiati[o]).Start;
                    string sEndLinkTmp = ((Link)htListaLinkCopiati[o]).End;
                    string sRenewTmp = "";
                    foreach (String ss in htRenewTag.Keys)
                    {
                        sRenewTmp = (string)htRenewTag[ss];
                        // Each old ID found in either endpoint is replaced in both. For example,
                        // with SYM_ab mapped to SYM_x9, a Start of SYM_ab becomes SYM_x9.
                        if (sStartLinkTmp.Contains(ss) || sEndLinkTmp.Contains(ss))
                        {
                            sStartLinkTmp = sStartLinkTmp.Replace(ss, sRenewTmp);
                            sEndLinkTmp = sEndLinkTmp.Replace(ss, sRenewTmp);
                        }
                    }
                    Link lkTmp = new Link(sStartLinkTmp, sEndLinkTmp);
                    htListaLinkCopiatiTmp.Add(o, lkTmp);
                }
                htListaLinkCopiati.Clear();
                foreach (object s in htListaLinkCopiatiTmp.Keys)
                {
                    htListaLinkCopiati.Add(s, (Link)htListaLinkCopiatiTmp[s]);
                }
            }
        }
        /// <summary>
        /// Removes the single object the search leaves in Current; any other matches stay in the
        /// drawing.
        /// </summary>
        public void RemoveObjectByTag(string sTagName, string sTagValue, FindTagsFlags oSearchOpt)
        {
            if (mdisegno.FindObjectTags(sTagName, sTagValue, oSearchOpt) > 0)
            {
                mdisegno.RemoveObject(mdisegno.Current);
            }
        }
        /// <summary>
        /// Returns false when mdisegno is null. A successful search moves Current to the match and
        /// does not restore it.
        /// </summary>
        public bool bCheckExistsByTag(string sTagName, string sTagValue)
        {
            bool bExists = false;
            if (mdisegno != null)
                if (mdisegno.FindObjectTags(sTagName, sTagValue, FindTagsFlags.IdcaseExact) > 0)
                    bExists = true;

            return bExists;
        }
        /// <summary>
        /// Adjusts the current selection in one walk over the selected objects. Objects on layers
        /// other than LayerCorrente are deselected. OVERLAP_ objects are swapped for the object
        /// whose handle follows the prefix. SHS_ and DES_ objects are deselected, and SYM_ and HS_
        /// objects are recorded in alListaSimboliSelezionati and alListaHotSpotSpostati. Afterwards
        /// it sets edit permissions from what remains, refreshes currentHandleList, and shows or
        /// hides the properties.
        /// </summary>
        private void SelezionaListaHandle(ArrayList alListaHandles)
        {
            int iSelected = mdisegno.get_ObjCount(ObjHandle.ObjSelected);
            string sIdTmp = "";

            alListaSimboliSelezionati.Clear();
            alListaHotSpotSpostati.Clear();

            mdisegno.ObjMove(ObjMove.FirstSelected);
            while (mdisegno.Current != 0)
            {
                object oTagLayer = mdisegno.get_ObjTags("Layer");
                //Se il tag layer e' null lo imposta come se fosse sul Layer corrente
                short tmp = 0;
                // A missing, empty or non-numeric Layer tag is overwritten with the current
                // layer's Id, so Convert.ToInt16 below gets a number and such objects stay
                // selected.
                if (oTagLayer == null || oTagLayer.ToString() == "" || !short.TryParse(oTagLayer.ToString(), out tmp))
                {
                    mdisegno.set_ObjTags("Layer", LayerCorrente.Id);
                }

                if (Convert.ToInt16(mdisegno.get_ObjTags("Layer")) != LayerCorrente.Id)
                {
                    mdisegno.ObjSelected = false;
                }
                else
                {
                    sIdTmp = (string)mdisegno.get_ObjTags("ID");
                    if (sIdTmp != null)
                    {
                        string sIdType = sGetIdType(sIdTmp);

                        if (sIdType.Equals("OVERLAP_"))
                        {
                            // An OVERLAP_ ID carries a handle after the first underscore. For
                            // OVERLAP_1234, the overlay is deselected and passed to RemoveHandle,
                            // and object 1234 is selected in its place. That object's own ID is
                            // then reclassified for the switch below.
                            string[] sHandleTmp = sIdTmp.Split('_');
                            mdisegno.ObjSelected = false;
                            RemoveHandle(mdisegno.Current);
                            mdisegno.Current = (ObjHandle)Convert.ToInt32(sHandleTmp[1]);
                            mdisegno.ObjSelected = true;
                            sIdTmp = (string)mdisegno.get_ObjTags("ID");
                            sIdType = sGetIdType(sIdTmp);
                        }

                        // SHS_ and DES_ objects do not stay selected. Symbols and HS_ objects are
                        // each listed at most once.
                        switch (sIdType)
                        {
                            case "SHS_":
                                mdisegno.ObjSelected = false;
                                break;
                            case "DES_":
                                mdisegno.ObjSelected = false;
                                break;
                            case "SYM_":
                                if (!alListaSimboliSelezionati.Contains(mdisegno.Current))
                                {
                                    alListaSimboliSelezionati.Add(mdisegno.Current);
                                }
                                break;
                            case "HS_":
                                if (!alListaHotSpotSpostati.Contains(mdisegno.Current))
                                {
                                    alListaHotSpotSpostati.Add(mdisegno.Current);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                mdisegno.ObjMove(ObjMove.NextSelected);
            }
            // ~EditFlags.PermitRedit sets every flag bit except PermitRedit. This applies to any
            // selection and is changed below only when exactly one object stays selected.
            mdisegno.EditFlags = ~EditFlags.PermitRedit;

            // The selection is counted again because the loop above may have deselected objects.
            iSelected = mdisegno.get_ObjCount(ObjHandle.ObjSelected);

            if (iSelected == 1)
            {
                mdisegno.ObjMove(ObjMove.FirstSelected);
                sIdTmp = (string)mdisegno.get_ObjTags("ID");
                // Groups and pictures keep PermitRedit off. An object with no ID, or a DIM_
                // object, gets every bit, because ~default is all ones. A LINK_ object loses both
                // PermitRedit and PermitCopy. Other tagged objects keep the value set after the
                // loop.
                if (mdisegno.ObjType == ObjectTypes.ObjGroup || mdisegno.ObjType == ObjectTypes.ObjPicture)
                {
                    mdisegno.EditFlags = ~EditFlags.PermitRedit;
                }
                else if (sIdTmp == null)
                {
                    mdisegno.EditFlags = ~default(EditFlags);
                }
                else if (sIdTmp.StartsWith("LINK_"))
                {
                    mdisegno.EditFlags = ~(EditFlags.PermitRedit | EditFlags.PermitCopy);
                }
                else if (sIdTmp.StartsWith("DIM_"))
                {
                    mdisegno.EditFlags = ~default(EditFlags);
                }
            }

            // When at least one object stays selected, currentHandleList is rebuilt from the
            // selection, with Current saved before the walk and restored after it.
            if (iSelected >= 1)
            {
                currentHandleList.Clear();
                // The selection stays listed for Insert > Component, which reads it without saving it first.
                ObjHandle ohCorrente = mdisegno.Current;
                for (mdisegno.ObjMove(ObjMove.FirstSelected); mdisegno.Current != 0; mdisegno.ObjMove(ObjMove.NextSelected))
                    currentHandleList.Add(mdisegno.Current);
                mdisegno.Current = ohCorrente;
                ProgramHub.MostraProprieta();
                mdisegno.GridAlign = false;
            }
            else
            {
                currentHandleList.Clear();
                ProgramHub.NascondiProprieta();
                mdisegno.GridAlign = true;
            }
        }
        /// <summary>
        /// Reports a designation as orphaned when no object exists with its ID minus the DES_
        /// prefix; for example, DES_SYM_ab needs an object tagged SYM_ab. A handle that does not
        /// resolve is not an error. Current is set back to the designation either way, since the
        /// search moves it.
        /// </summary>
        private bool bDesError(ObjHandle ohDes)
        {
            bool bDesError = false;
            mdisegno.Current = ohDes;
            string sIdSym = "";

            if (mdisegno.Current != 0)
            {
                sIdSym = mdisegno.get_ObjTags("ID").ToString().Replace("DES_", "");

                if (mdisegno.FindObjectTags("ID", sIdSym, FindTagsFlags.IdcaseExact | FindTagsFlags.ObjAbsent) <= 0)
                {
                    bDesError = true;
                }
            }
            mdisegno.Current = ohDes;
            return bDesError;
        }
        /// <summary>
        /// Starts as an error and clears it only when the ID has the SHS_&lt;symbol&gt;_&lt;n&gt;
        /// shape and the named symbol is found with bounds that bCollisione reports against the
        /// SHS_ object's bounds. The symbol ID is the part before the last underscore, minus SHS_.
        /// For SHS_SYM_ab_2 the last underscore is at index 10, giving SHS_SYM_ab and then SYM_ab.
        /// That underscore must lie past index 4, so SHS_2 is rejected, and an unresolvable handle
        /// stays an error.
        /// </summary>
        private bool bSHSError(ObjHandle ohSHS)
        {
            bool bSHSError = true;
            mdisegno.Current = ohSHS;
            string sIdSHS = "";
            string sIdSym = "";
            Rectangle rSymbolBound = new Rectangle();
            Rectangle orBoundSHS = new Rectangle();
            int iIndexUnderGround = 0;

            if (mdisegno.Current != 0)
            {
                sIdSHS = mdisegno.get_ObjTags("ID").ToString();
                orBoundSHS = mdisegno.ObjGetBounds(CoordType.CoordClient);
                if (sIdSHS != null && sIdSHS.Contains("SHS_"))
                {
                    iIndexUnderGround = sIdSHS.LastIndexOf("_");
                    if (iIndexUnderGround > (("SHS").Length + 1) && iIndexUnderGround < sIdSHS.Length)
                    {
                        sIdSym = sIdSHS.Substring(0, sIdSHS.Length - (sIdSHS.Length - iIndexUnderGround)).Replace("SHS_", "");
                        if (!bSHSSimboloScollegato(sIdSym, orBoundSHS, rSymbolBound))
                        {
                            bSHSError = false;
                        }
                    }
                }
            }
            mdisegno.Current = ohSHS;
            return bSHSError;
        }
        /// <summary>
        /// A symbol is in error only when it has an SHSCount tag and bSHSAbsent reports one of its
        /// numbered SHS_ objects missing. If the tag is absent or not a boxed int, the cast throws
        /// and the symbol counts as fine. An unresolvable handle counts as an error.
        /// </summary>
        private bool bSymbolError(ObjHandle ohSymbol)
        {
            bool bSymbolError = true;
            mdisegno.Current = ohSymbol;
            string sIdSym = "";
            int iSHSCount = 0;

            if (mdisegno.Current != 0)
            {
                sIdSym = mdisegno.get_ObjTags("ID").ToString();

                try
                {
                    iSHSCount = (int)mdisegno.get_ObjTags("SHSCount");
                    if (!bSHSAbsent(sIdSym, iSHSCount))
                    {
                        bSymbolError = false;
                    }
                }
                catch (Exception)
                {
                    bSymbolError = false;
                }
            }
            mdisegno.Current = ohSymbol;
            return bSymbolError;
        }
        /// <summary>
        /// Searches for SHS_&lt;id&gt;_&lt;n&gt; with n going from iSHSCount-1 down to 0, and stops
        /// at the first search that does not return 1. With a count of 3 it checks the suffixes _2,
        /// _1 and _0. A count of 0 or less returns false. Current is set to ObjHandle.ObjFirst
        /// before and after the search.
        /// </summary>
        private bool bSHSAbsent(string sSymbolId, int iSHSCount)
        {
            bool bSHSAbsent = false;
            string sIdSHS = "";

            mdisegno.Current = ObjHandle.ObjFirst;
            while (iSHSCount > 0 && !bSHSAbsent)
            {
                iSHSCount--;
                sIdSHS = "SHS_" + sSymbolId + "_" + iSHSCount;
                if (mdisegno.FindObjectTags("ID", sIdSHS, FindTagsFlags.IdcaseExact | FindTagsFlags.ObjAbsent) != 1)
                {
                    bSHSAbsent = true;
                }
            }
            mdisegno.Current = ObjHandle.ObjFirst;
            return bSHSAbsent;
        }
        /// <summary>
        /// The symbol counts as linked only when a search for its ID returns 1 and bCollisione,
        /// called with a last argument of 0, returns true for the SHS_ bounds and the symbol's
        /// client bounds.
        /// </summary>
        private bool bSHSSimboloScollegato(string sSymbolId, Rectangle rSHSBound, Rectangle rSymbolBound)
        {
            bool bSHSScollegato = true;

            if (mdisegno.FindObjectTags("ID", sSymbolId, FindTagsFlags.IdcaseExact | FindTagsFlags.ObjAbsent) == 1)
            {
                rSymbolBound = mdisegno.ObjGetBounds(CoordType.CoordClient);
                if (bCollisione(rSHSBound, rSymbolBound, 0))
                {
                    bSHSScollegato = false;
                }
            }
            return bSHSScollegato;
        }
        /// <summary>
        /// Passes each handle to RemoveHandle in list order.
        /// </summary>
        private void RimuoviListaHandle(ArrayList alListaSHS)
        {
            foreach (ObjHandle o in alListaSHS)
            {
                RemoveHandle(o);
            }
        }
        /// <summary>
        /// Changes line widths across the whole drawing. It takes every handle from
        /// alGetListaHandles, drops the object tagged Squadratura, and replaces containers with
        /// their members through alGetListaNotContainer. It then applies the width rule and
        /// restores Current.
        /// </summary>
        public void SetLineSize(bool bValueMultiplier, float fValue)
        {
            ObjHandle ohPrevious = mdisegno.Current;
            ArrayList alListGroups = new ArrayList();
            ArrayList alListReturn = new ArrayList();

            alListGroups = alGetListaHandles(mdisegno);
            // The tagged object is removed from the list only when the search returns exactly 1,
            // which leaves its handle in Current.
            if (mdisegno.FindObjectTags("Squadratura", true, FindTagsFlags.ObjAbsent) == 1)
            {
                alListGroups.Remove(mdisegno.Current);
            }

            alListReturn = alGetListaNotContainer(alListGroups);
            SetLineSize(alListReturn, bValueMultiplier, fValue);

            mdisegno.Current = ohPrevious;
        }
        /// <summary>
        /// Objects with zero line width stay at zero in both modes. With bValueMultiplier true the
        /// width is scaled, so 2 with fValue 1.5 becomes 3; otherwise the width is set to fValue.
        /// </summary>
        public void SetLineSize(ArrayList alListaHandles, bool bValueMultiplier, float fValue)
        {
            foreach (ObjHandle o in alListaHandles)
            {
                mdisegno.Current = o;
                if (mdisegno.LineWidth != 0)
                {
                    if (bValueMultiplier)
                    {
                        mdisegno.LineWidth = mdisegno.LineWidth * fValue;
                    }
                    else
                    {
                        mdisegno.LineWidth = fValue;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the handles with containers replaced, recursively, by their members from
        /// ProgramHub.alGetListaInContainer, so only non-container objects remain. The GridLine
        /// object is looked up again on every call and excluded at each level, as are handles that
        /// do not resolve. When no GridLine object is found, ohRemove stays 0.
        /// </summary>
        private ArrayList alGetListaNotContainer(ArrayList alListaHandles)
        {
            ArrayList alNewList = new ArrayList();
            ObjHandle ohRemove = 0;

            if (mdisegno.FindObjectTags("GridLine", true, FindTagsFlags.ObjAbsent) > 0)
            {
                ohRemove = mdisegno.Current;
            }

            foreach (ObjHandle o in alListaHandles)
            {
                mdisegno.Current = o;
                if (o != ohRemove && mdisegno.Current != 0)
                {
                    if (mdisegno.ObjType == ObjectTypes.ObjContainer)
                    {
                        alNewList.AddRange(alGetListaNotContainer(ProgramHub.alGetListaInContainer(mdisegno, o)));
                    }
                    else
                    {
                        alNewList.Add(o);
                    }
                }
            }
            return alNewList;
        }
        /// <summary>
        /// Returns the designation of a SYM_ or LINK_ object, found by searching for DES_ plus its
        /// ID; for example, SYM_ab looks for DES_SYM_ab. It returns 0 when the object has no ID, is
        /// of another type, or has no designation. Current is left on the designation when one is
        /// found.
        /// </summary>
        public ObjHandle ohGetHandleDesignazione(ObjHandle ohMainObj)
        {
            ObjHandle ohdesignazione = 0;
            string sIdTag = "";
            string sNuovoIdTag = "";
            mdisegno.Current = ohMainObj;

            if (mdisegno.get_ObjTags("ID") != null)
            {
                sIdTag = mdisegno.get_ObjTags("ID").ToString();
            }

            if (sGetIdType(sIdTag).Equals("SYM_") || sGetIdType(sIdTag).Equals("LINK_"))
            {
                sNuovoIdTag = "DES_" + sIdTag;

                if (mdisegno.FindObjectTags("ID", sNuovoIdTag, FindTagsFlags.IdcaseExact | FindTagsFlags.ObjAbsent) > 0)
                {
                    ohdesignazione = mdisegno.Current;
                }
            }
            return ohdesignazione;
        }
        /// <summary>
        /// Applies a font only to a text object; other types and unresolvable handles are ignored.
        /// The control's Font and each MetaDraw font property are set while ZoomFactor is held at 1
        /// and Redraw is off. The previous zoom is then restored and the control refreshed. bBoxDes
        /// selects the Box text style, and otherwise Normal is used.
        /// </summary>
        public void SetFontDes(ObjHandle ohTextObj, Font fFont, bool bBoxDes)
        {
            mdisegno.Current = ohTextObj;
            //ObjectTypes.ObjText->10 Value
            if (mdisegno.Current != 0 && mdisegno.ObjType == ObjectTypes.ObjText)
            {
                float fZoomPrec = mdisegno.ZoomFactor;
                mdisegno.Redraw = false;
                mdisegno.ZoomFactor = 1;
                ((Control)mdisegno).Font = fFont;
                mdisegno.FontName = fFont.Name;
                mdisegno.FontSize = fFont.Size;
                mdisegno.FontBold = fFont.Bold;
                mdisegno.FontItalic = fFont.Italic;
                mdisegno.FontStrikethru = fFont.Strikeout;
                mdisegno.FontUnderline = fFont.Underline;

                if (bBoxDes)
                {
                    mdisegno.TextStyle = TextStyle.Normal;//Modo Normale
                    mdisegno.TextStyle = TextStyle.Box;
                }
                else
                {
                    mdisegno.TextStyle = TextStyle.Normal;//Modo Normale
                    mdisegno.TextStyle = TextStyle.Normal;
                }
                mdisegno.ZoomFactor = fZoomPrec;
                mdisegno.Redraw = true;
                mdisegno.Refresh();
            }
        }
    }
        #endregion
}
