/*
 * Implements the iMenu WCF contract through which a device registers itself, loads its own record
 * and pulls menu books, cook styles, cuisines and dishes. Each operation creates a Helper.Logger,
 * logs its name and arguments, builds a telveDor data object from Helper.Common.DbConnectString,
 * maps the returned rows into contract types and saves the log in a finally block. Exceptions
 * thrown inside the try blocks are caught and logged, and callers receive false or null instead.
 * Localized lists fold adjacent rows that share an id into one entry with per-language names. Dish
 * lists also fetch each product's prices separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Configuration;

using Newtonsoft.Json;

using System.Web.Services;

namespace iMenuWcfService
{
    [System.ServiceModel.ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public partial class iMenuService : IiMenuService
    {
        /// <summary>
        /// Returns a fixed string without touching the database or the log file, so a caller can
        /// check that the service answers at all.
        /// </summary>
        string IiMenuService.AreYouReady()
        {
            return "ready";
        }

        /// <summary>
        /// Registers a device with no department. The request values are logged and then passed to
        /// telveDor.Device.Add, and the bool result reports whether the add went through. Every
        /// failure comes back as false, whether the data layer rejects the row or an exception is
        /// thrown, and the reason is kept only in the log.
        /// </summary>
        bool IiMenuService.DeviceAdd(string name, string type, string model, string version, string sn, string uuid)
        {
            // The logger is created before the try so the finally block can save it on every path.
            // The argument lines are written before any database work, so even a call that throws
            // leaves a record of what was sent.
            Helper.Logger Logger = new Helper.Logger(Helper.Common.LogFileName);
            Logger.Divide();
            Logger.AddLine("-------=== DeviceAdd ===---------");
            Logger.AddLine(string.Format("name   = {0}", name));
            Logger.AddLine(string.Format("type = {0}", type));
            Logger.AddLine(string.Format("model = {0}", model));
            Logger.AddLine(string.Format("version = {0}", version));
            Logger.AddLine(string.Format("sn = {0}", sn));
            Logger.AddLine(string.Format("uuid = {0}", uuid));
            try
            {
                telveDor.Device Device = new telveDor.Device(Helper.Common.DbConnectString);
                // id starts as Guid.Empty and is passed by ref. This method does not read it
                // again, so any id the add produces is not returned to the caller.
                Guid? id = Guid.Empty;
                // type must parse as a byte: "3" becomes 3, while "abc" throws FormatException and
                // "300" throws OverflowException, and both land in the catch below. The Guid.Empty
                // argument sits in the slot that DeviceAddEx fills with the department id, and the
                // other unnamed slots get empty strings.
                if (Device.Add(ref id, model, "", sn, version, uuid, byte.Parse(type), name, "", "", Guid.Empty, "", ""))
                {
                    Logger.AddLineSuccess();
                    return true;
                }
                else
                {
                    // A false return from Add is a data-layer refusal rather than an exception, so
                    // its reason is read from Device.ErrorMessage.
                    Logger.AddLineFailure(Device.ErrorMessage);
                    return false;
                }

            }
            catch (Exception ex)
            {
                // ToString keeps the exception type and stack trace in the log. The caller cannot
                // tell this case apart from a refused add, because both return false.
                Logger.AddLineFailure(ex.ToString());
                return false;
            }
            finally
            {
                // Save is called after each of the three returns above, whether the call
                // succeeded, was refused or threw.
                Logger.Save();
            }
        }

        /// <summary>
        /// Follows the same flow as DeviceAdd, except that the device is attached to the department
        /// whose id is given as a string.
        /// </summary>
        bool IiMenuService.DeviceAddEx(string name, string type, string model, string version, string sn, string uuid, string departmentId)
        {
            Helper.Logger Logger = new Helper.Logger(Helper.Common.LogFileName);
            Logger.Divide();
            Logger.AddLine("-------=== DeviceAddEx ===---------");
            Logger.AddLine(string.Format("name   = {0}", name));
            Logger.AddLine(string.Format("type = {0}", type));
            Logger.AddLine(string.Format("model = {0}", model));
            Logger.AddLine(string.Format("version = {0}", version));
            Logger.AddLine(string.Format("sn = {0}", sn));
            Logger.AddLine(string.Format("uuid = {0}", uuid));
            Logger.AddLine(string.Format("departmentId = {0}", departmentId));
            try
            {
                telveDor.Device Device = new telveDor.Device(Helper.Common.DbConnectString);
                Guid? id = Guid.Empty;
                // departmentId must be a Guid string in the 8-4-4-4-12 hex form. A null value
                // throws ArgumentNullException and a malformed one throws FormatException. Either
                // is caught below and returned as false without Add being called.
                if (Device.Add(ref id, model, "", sn, version, uuid, byte.Parse(type), name, "", "", new Guid(departmentId), "", ""))
                {
                    Logger.AddLineSuccess();
                    return true;
                }
                else
                {
                    Logger.AddLineFailure(Device.ErrorMessage);
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Parse errors for type or departmentId end here, as do exceptions from the data
                // layer.
                Logger.AddLineFailure(ex.ToString());
                return false;
            }
            finally
            {
                Logger.Save();
            }
        }

        /// <summary>
        /// Looks a device up by its UDID and copies a few of its fields into the service's own
        /// Device contract type. Null means the device was not loaded, either because Load returned
        /// false or because something threw.
        /// </summary>
        Device IiMenuService.DeviceLoad(string UDID)
        {
            Helper.Logger Logger = new Helper.Logger(Helper.Common.LogFileName);
            Logger.Divide();
            Logger.AddLine("-------=== DeviceLoad ===---------");
            Logger.AddLine(string.Format("UDID   = {0}", UDID));
            telveDor.Device Device;
            try
            {
                Device = new telveDor.Device(Helper.Common.DbConnectString.ToString());
                // Load reports success as a bool. On success the values read next are taken from
                // the telveDor object's properties.
                if (Device.Load(UDID))
                {
                    // Inside this method the local variable is named Device. In a type position,
                    // such as this declaration and the new expression, Device still resolves to
                    // the contract type. In an expression such as Device.Code, it is the telveDor
                    // object.
                    Device d = new Device();
                    d.Code = Device.Code;
                    // DeviceId is turned into a string for the contract, and the other copied
                    // fields are assigned as they are.
                    d.DeviceId = Device.DeviceId.ToString();
                    d.DeviceNo = Device.DeviceNo;
                    d.Name = Device.Name;
                    d.TouchUdid = Device.TouchUdid;
                    d.DepartmentCode = Device.DepartmentCode;
                    // The loaded code, id and department code are logged before success, so the
                    // log shows which record answered this UDID.
                    Logger.AddLine(string.Format("Result: 设备机号:{0} 设备编号{1} 设备部门号:{2}",
                                                  Device.Code,
                                                  Device.DeviceId,
                                                  Device.DepartmentCode));
                    Logger.AddLineSuccess();
                    return d;
                }
                else
                {
                    // A missing device and a load error both reach the caller as null. Only the
                    // logged ErrorMessage tells them apart.
                    Logger.AddLineFailure(Device.ErrorMessage);
                    return null;
                }

            }
            catch (Exception ex)
            {
                Logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                Logger.Save();
            }
        }

        /// <summary>
        /// Returns the menu books of the department found for udid, one entry per menu book. Each
        /// entry carries its names in every language the query returns.
        /// </summary>
        List<MenuBook> IiMenuService.ListAllMenus(string udid)
        {
            Helper.Logger Logger = new Helper.Logger(Helper.Common.LogFileName);
            Logger.Divide();
            Logger.AddLine("-------=== ListAllMenus ===---------");
            Logger.AddLine(string.Format("udid   = {0}", udid));
            try
            {
                int? recordCount = 0;
                // This data object takes its connection string through a property initializer,
                // unlike Device, CookStyle, Cuisines and Dish, which take it in the constructor.
                telveDor.MenuBook o = new telveDor.MenuBook() { ConnectString = Helper.Common.DbConnectString.ToString() };
                // The empty string goes where ListMenus passes its language, and
                // MenuBookStatus.ALL is requested. The grouping below merges only adjacent rows,
                // so it depends on this sort placing the rows of one menu book together.
                // recordCount is passed by ref and not read afterward.
                List<telveDor.ViewDepartmentMenuBook> list = o.Query(GetDepartmentId(udid), "", "orderno,menuId", "asc", 1000, 1, ref recordCount, "", telveDor.MenuBookStatus.ALL);
                // Only null is treated as failure. An empty list skips the loop and returns an
                // empty result.
                if (list != null)
                {
                    List<MenuBook> result = new List<MenuBook>();
                    Guid lastMenubookId = Guid.Empty;
                    Guid nextMenubookId = Guid.Empty;
                    List <MenuBookEx> mbexList = null;
                    // Rows A/zh, A/en, B/zh trace as follows. At i=0 a list opens and A/zh is
                    // added, but the next id is A, so nothing is emitted. At i=1 A/en is added and
                    // B is next, so MenuBook A is emitted with both names. At i=2 a new list
                    // opens, B/zh is added and, as the last row, MenuBook B is emitted. The result
                    // has two entries.
                    for (int i = 0; i < list.Count; i++)
                    {
                        // lastMenubookId starts at Guid.Empty, so a first row with a non-empty id
                        // opens a list. Later rows open one whenever the id differs from the
                        // previous row.
                        if (list[i].MenuBookId != lastMenubookId)
                        {
                            mbexList = new List<MenuBookEx>();
                        }
                        MenuBookEx mbex = new MenuBookEx(list[i].Name, list[i].LanguageId);
                        mbexList.Add(mbex);

                        // Looking one row ahead decides whether the current row closes its group.
                        // The last row has no successor, so nextMenubookId is set to Guid.Empty.
                        if (i < list.Count - 1)
                        {
                            nextMenubookId = list[i + 1].MenuBookId;
                        }
                        else
                        {
                            nextMenubookId = Guid.Empty;
                        }

                        // A group is emitted on its final row, when either the list ends or the
                        // following row belongs to another menu book.
                        if (i == list.Count - 1 || list[i].MenuBookId != nextMenubookId)
                        {
                            // Name and OrderNo come from the last row of the group, so in the
                            // trace above MenuBook A takes the name on its en row. The full
                            // per-language set travels in mbexList, which is left as it is because
                            // the next group gets a fresh list.
                            MenuBook mb = new MenuBook(list[i].MenuBookId, list[i].Name, list[i].OrderNo, mbexList);
                            result.Add(mb);
                        }

                        lastMenubookId = list[i].MenuBookId;
                    }
                    // The logged count is the number of grouped menu books, not the number of rows
                    // read.
                    Logger.AddLine(string.Format("更新菜单数量:{0}", result.Count));
                    Logger.AddLineSuccess();
                    return result;
                }
                else
                {
                    // Query returns null on failure, with the reason on o.ErrorMessage.
                    Logger.AddLineFailure(o.ErrorMessage);
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                Logger.Save();
            }
        }

        /// <summary>
        /// Uses the same grouping as ListAllMenus, but passes the language argument to Query in
        /// place of the empty string. The result is also written to the log as JSON.
        /// </summary>
        List<MenuBook> IiMenuService.ListMenus(string udid, string language)
        {
            Helper.Logger Logger = new Helper.Logger(Helper.Common.LogFileName);
            Logger.Divide();
            Logger.AddLine("-------=== ListMenus ===---------");
            Logger.AddLine(string.Format("udid   = {0}", udid));
            Logger.AddLine(string.Format("language   = {0}", language));
            try
            {
                int? recordCount = 0;
                telveDor.MenuBook o = new telveDor.MenuBook() { ConnectString = Helper.Common.DbConnectString.ToString() };
                // language goes into the argument position that ListAllMenus leaves empty. Query
                // decides how it narrows the rows.
                List<telveDor.ViewDepartmentMenuBook> list = o.Query(GetDepartmentId(udid), "", "orderno,menuId", "asc", 1000, 1, ref recordCount, language, telveDor.MenuBookStatus.ALL);
                if (list != null)
                {
                    List<MenuBook> result = new List<MenuBook>();
                    Guid lastMenubookId = Guid.Empty;
                    Guid nextMenubookId = Guid.Empty;
                    List <MenuBookEx> mbexList = null;
                    // The adjacent-id loop works as in ListAllMenus: a new name list starts on
                    // each id change, and an entry is emitted on each group's last row.
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].MenuBookId != lastMenubookId)
                        {
                            mbexList = new List<MenuBookEx>();
                        }
                        MenuBookEx mbex = new MenuBookEx(list[i].Name, list[i].LanguageId);
                        mbexList.Add(mbex);

                        if (i < list.Count - 1)
                        {
                            nextMenubookId = list[i + 1].MenuBookId;
                        }
                        else
                        {
                            nextMenubookId = Guid.Empty;
                        }

                        if (i == list.Count - 1 || list[i].MenuBookId != nextMenubookId)
                        {
                            MenuBook mb = new MenuBook(list[i].MenuBookId, list[i].Name, list[i].OrderNo, mbexList);
                            result.Add(mb);
                        }

                        lastMenubookId = list[i].MenuBookId;
                    }
                    Logger.AddLine(string.Format("更新菜单数量:{0}", result.Count));

                    // The whole result is serialized into the log with Json.NET, so the log grows
                    // with the number of menu books and names returned.
                    Logger.AddLine(JsonConvert.SerializeObject(result));
                    Logger.AddLineSuccess();
                    return result;
                }
                else
                {
                    Logger.AddLineFailure(o.ErrorMessage);
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                Logger.Save();
            }
        }

        /// <summary>
        /// Returns the cook styles of one menu, one entry per CookStyleId, with its names in every
        /// language the query returns.
        /// </summary>
        List<CookStyle> IiMenuService.ListAllCookStyles(string menuId)
        {
            Helper.Logger Logger = new Helper.Logger(Helper.Common.LogFileName);
            Logger.Divide();
            Logger.AddLine("-------=== ListAllCookStyles ===---------");
            Logger.AddLine(string.Format("menuId   = {0}", menuId));
            try
            {
                int? recordCount = 0;
                telveDor.CookStyle o = new telveDor.CookStyle(Helper.Common.DbConnectString.ToString());
                // menuId is parsed with new Guid, so null or a non-Guid string throws before the
                // query and the method returns null through the catch. The empty second argument
                // is where ListCookStyles passes its language. Sorting by orderno then cookstyleid
                // supports the adjacent-row grouping below.
                List<telveDor.viewCookStyle> list = o.Query(new Guid(menuId), "", "", "orderno,cookstyleid", "asc", 1000, 1, ref recordCount);
                if (list != null)
                {
                    List<CookStyle> result = new List<CookStyle>();
                    Guid lastCookStyleId = Guid.Empty;
                    Guid nextCookStyleId = Guid.Empty;
                    List<CookStyleEx> lstExName = null;
                    // Grouping follows the same lookahead scheme as the menu lists, keyed on
                    // CookStyleId. Rows X, X, Y give two CookStyle entries: X with two CookStyleEx
                    // names and Y with one.
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].CookStyleId != lastCookStyleId)
                        {
                            lstExName = new List<CookStyleEx>();
                        }
                        // This loop-local ex is separate from the ex of the catch block below,
                        // because the two live in different blocks.
                        CookStyleEx ex = new CookStyleEx(list[i].Name, list[i].LanguageId);
                        lstExName.Add(ex);

                        if (i < list.Count - 1)
                        {
                            nextCookStyleId = list[i + 1].CookStyleId;
                        }
                        else
                        {
                            nextCookStyleId = Guid.Empty;
                        }

                        if (i == list.Count - 1 || list[i].CookStyleId != nextCookStyleId)
                        {
                            // Name, OrderNo, DishNum and Comment are taken from the group's last
                            // row. Only the names are kept per language.
                            CookStyle cs = new CookStyle(list[i].CookStyleId, list[i].Name, list[i].OrderNo, list[i].DishNum, list[i].Comment, lstExName);
                            result.Add(cs);
                        }

                        lastCookStyleId = list[i].CookStyleId;
                    }
                    // Counts grouped cook styles, not rows.
                    Logger.AddLine(string.Format("更新一级菜类数量:{0}", result.Count));
                    Logger.AddLine(JsonConvert.SerializeObject(result));
                    Logger.AddLineSuccess();
                    return result;
                }
                else
                {
                    Logger.AddLineFailure(o.ErrorMessage);
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                Logger.Save();
            }

        }

        /// <summary>
        /// Works like ListAllCookStyles, except that language is passed as the second Query
        /// argument instead of the empty string.
        /// </summary>
        List<CookStyle> IiMenuService.ListCookStyles(string menuId, string language)
        {
            Helper.Logger Logger = new Helper.Logger(Helper.Common.LogFileName);
            Logger.Divide();
            Logger.AddLine("-------=== ListCookStyles ===---------");
            Logger.AddLine(string.Format("menuId   = {0}", menuId));
            Logger.AddLine(string.Format("language   = {0}", language));
            try
            {
                int? recordCount = 0;
                telveDor.CookStyle o = new telveDor.CookStyle(Helper.Common.DbConnectString.ToString());
                // Only this argument differs from ListAllCookStyles. An invalid menuId still
                // throws in new Guid and yields null.
                List<telveDor.viewCookStyle> list = o.Query(new Guid(menuId), language, "", "orderno,cookstyleid", "asc", 1000, 1, ref recordCount);
                if (list != null)
                {
                    List<CookStyle> result = new List<CookStyle>();
                    Guid lastCookStyleId = Guid.Empty;
                    Guid nextCookStyleId = Guid.Empty;
                    List<CookStyleEx> lstExName = null;
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].CookStyleId != lastCookStyleId)
                        {
                            lstExName = new List<CookStyleEx>();
                        }
                        CookStyleEx ex = new CookStyleEx(list[i].Name, list[i].LanguageId);
                        lstExName.Add(ex);

                        if (i < list.Count - 1)
                        {
                            nextCookStyleId = list[i + 1].CookStyleId;
                        }
                        else
                        {
                            nextCookStyleId = Guid.Empty;
                        }

                        if (i == list.Count - 1 || list[i].CookStyleId != nextCookStyleId)
                        {
                            CookStyle cs = new CookStyle(list[i].CookStyleId, list[i].Name, list[i].OrderNo, list[i].DishNum, list[i].Comment, lstExName);
                            result.Add(cs);
                        }

                        lastCookStyleId = list[i].CookStyleId;
                    }
                    Logger.AddLine(string.Format("更新一级菜类数量:{0}", result.Count));
                    Logger.AddLine(JsonConvert.SerializeObject(result));
                    Logger.AddLineSuccess();
                    return result;
                }
                else
                {
                    Logger.AddLineFailure(o.ErrorMessage);
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                Logger.Save();
            }
        }

        /// <summary>
        /// Returns the cuisines under one cook style, grouped by CuisinesId so each entry carries
        /// its names in all languages the query returns.
        /// </summary>
        List<Cuisines> IiMenuService.ListAllCuisinesByCookStyle(string cookStyleId)
        {
            Helper.Logger Logger = new Helper.Logger(Helper.Common.LogFileName);
            Logger.Divide();
            Logger.AddLine("-------=== ListAllCuisinesByCookStyle ===---------");
            Logger.AddLine(string.Format("cookStyleId   = {0}", cookStyleId));

            try
            {
                int? recordCount = 0;
                telveDor.Cuisines o = new telveDor.Cuisines(Helper.Common.DbConnectString.ToString());
                // The second argument is null and the third is empty, where
                // ListCuisinesByCookStyle passes its language. A cookStyleId that is not a Guid
                // throws here, and the caller gets null.
                List<telveDor.viewCuisines> list = o.Query(new Guid(cookStyleId), null, "", "", "orderno,cuisinesid", "asc", 1000, 1, ref recordCount);
                if (list != null)
                {
                    List<Cuisines> result = new List<Cuisines>();
                    Guid lastCuisinesId = Guid.Empty;
                    Guid nextCuisinesId = Guid.Empty;
                    List<CuisinesEx> lstExName = null;
                    // Rows are folded by CuisinesId exactly as cook styles are folded by
                    // CookStyleId: a new CuisinesEx list starts on each id change, and an entry is
                    // emitted on the last row of each run.
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].CuisinesId != lastCuisinesId)
                        {
                            lstExName = new List<CuisinesEx>();
                        }
                        CuisinesEx ex = new CuisinesEx(list[i].Name, list[i].LanguageId);
                        lstExName.Add(ex);

                        if (i < list.Count - 1)
                        {
                            nextCuisinesId = list[i + 1].CuisinesId;
                        }
                        else
                        {
                            nextCuisinesId = Guid.Empty;
                        }

                        if (i == list.Count - 1 || list[i].CuisinesId != nextCuisinesId)
                        {
                            // Type is nullable, so Type.Value throws InvalidOperationException for
                            // a row without a type, and the catch turns that into a null result
                            // for the whole list. Type and DisplayMode are passed to the contract
                            // as int.
                            Cuisines c = new Cuisines(list[i].CuisinesId, list[i].Name, list[i].OrderNo, list[i].DishNum, (int)(list[i].Type.Value), (int)list[i].DisplayMode, lstExName);
                            result.Add(c);
                        }

                        lastCuisinesId = list[i].CuisinesId;
                    }
                    // Counts grouped cuisines, not rows.
                    Logger.AddLine(string.Format("更新二级菜类数量:{0}", result.Count));
                    Logger.AddLine(JsonConvert.SerializeObject(result));
                    Logger.AddLineSuccess();
                    return result;
                }
                else
                {
                    Logger.AddLineFailure(o.ErrorMessage);
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                Logger.Save();
            }
        }

        /// <summary>
        /// Works like ListAllCuisinesByCookStyle, with language passed as the third Query argument.
        /// </summary>
        List<Cuisines> IiMenuService.ListCuisinesByCookStyle(string cookStyleId, string language)
        {
            Helper.Logger Logger = new Helper.Logger(Helper.Common.LogFileName);
            Logger.Divide();
            Logger.AddLine("-------=== ListCuisinesByCookStyle ===---------");
            Logger.AddLine(string.Format("cookStyleId   = {0}", cookStyleId));
            Logger.AddLine(string.Format("language   = {0}", language));

            try
            {
                int? recordCount = 0;
                telveDor.Cuisines o = new telveDor.Cuisines(Helper.Common.DbConnectString.ToString());
                // Only the language argument differs. A row with no Type still fails the whole
                // call.
                List<telveDor.viewCuisines> list = o.Query(new Guid(cookStyleId), null, language, "", "orderno,cuisinesid", "asc", 1000, 1, ref recordCount);
                if (list != null)
                {
                    List<Cuisines> result = new List<Cuisines>();
                    Guid lastCuisinesId = Guid.Empty;
                    Guid nextCuisinesId = Guid.Empty;
                    List<CuisinesEx> lstExName = null;
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].CuisinesId != lastCuisinesId)
                        {
                            lstExName = new List<CuisinesEx>();
                        }
                        CuisinesEx ex = new CuisinesEx(list[i].Name, list[i].LanguageId);
                        lstExName.Add(ex);

                        if (i < list.Count - 1)
                        {
                            nextCuisinesId = list[i + 1].CuisinesId;
                        }
                        else
                        {
                            nextCuisinesId = Guid.Empty;
                        }

                        if (i == list.Count - 1 || list[i].CuisinesId != nextCuisinesId)
                        {
                            Cuisines c = new Cuisines(list[i].CuisinesId, list[i].Name, list[i].OrderNo, list[i].DishNum, (int)(list[i].Type.Value), (int)list[i].DisplayMode, lstExName);
                            result.Add(c);
                        }

                        lastCuisinesId = list[i].CuisinesId;
                    }
                    Logger.AddLine(string.Format("更新二级菜类数量:{0}", result.Count));
                    Logger.AddLine(JsonConvert.SerializeObject(result));
                    Logger.AddLineSuccess();
                    return result;
                }
                else
                {
                    Logger.AddLineFailure(o.ErrorMessage);
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                Logger.Save();
            }
        }

        /// <summary>
        /// Returns the released dishes of the department found for udid in the requested language,
        /// one Dish per row with its price list attached.
        /// </summary>
        List<Dish> IiMenuService.ListDishes(string language, string udid)
        {
            Helper.Logger Logger = new Helper.Logger(Helper.Common.LogFileName);
            Logger.Divide();
            Logger.AddLine("-------=== ListDishes ===---------");
            Logger.AddLine(string.Format("language   = {0}", language));
            Logger.AddLine(string.Format("udid   = {0}", udid));
            try
            {
                int? recordCount = 0;
                telveDor.Dish o = new telveDor.Dish(Helper.Common.DbConnectString.ToString());

                // One ProductPrice object is built before the loop and reused for each dish's
                // price lookup.
                telveDor.ProductPrice getPriceObj = new telveDor.ProductPrice() { ConnectString = Helper.Common.DbConnectString };
                // Language comes first in this call, and DishStatus.RELEASE is passed. recordCount
                // is passed by ref and not read afterward.
                List<telveDor.ViewDepartmentDish> list = o.QueryByDepartment(language, "", "orderno,dishid", "asc", 1000, 1, ref recordCount, GetDepartmentId(udid), telveDor.DishStatus.RELEASE);
                if (list != null)
                {
                    List<Dish> result = new List<Dish>();
                    // No grouping happens here. Each returned row becomes its own Dish, in the
                    // order the query returns them.
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Prices are fetched with one List call per dish, so 200 dishes mean 200
                        // further lookups after the main query. If List returns null, the foreach
                        // below throws and the whole call returns null.
                        var productPriceList = getPriceObj.List(list[i].ProductId);
                        List<ProductPrice> pp = new List<ProductPrice>();
                        foreach (telveDor.ProductPrice ppt in productPriceList)
                        {
                            // The contract ProductPrice holds ProductId and Price as strings, so
                            // both are converted with ToString, while Unit and PriceCode are
                            // copied directly.
                            ProductPrice sm = new ProductPrice()
                            {
                                ProductId = ppt.ProductId.ToString(),
                                Unit = ppt.Unit,
                                Price = ppt.Price.ToString(),
                                PriceCode = ppt.PriceCode
                            };
                            pp.Add(sm);
                        }

                        // The department-specific price and recommendation come from the view row,
                        // and the separately fetched price list goes last.
                        Dish d = new Dish(list[i].ProductId,
                                              list[i].ProductNo,
                                              list[i].DepartmentPrice,
                                              list[i].Calorie,
                                              list[i].Unit,
                                              list[i].DepartmentRecommend,
                                              list[i].Comment,
                                              list[i].Name,
                                              list[i].Brief,
                                              list[i].Material,
                                              list[i].Recipes,
                                              list[i].PriceDisplayPosition,
                                              list[i].PriceDisplayColor,
                                              list[i].RecommandOrderNo,
                                              pp);
                        result.Add(d);
                    }
                    // Counts dishes, which here equals the number of rows.
                    Logger.AddLine(string.Format("更新菜肴数量:{0}", result.Count));

                    Logger.AddLine(JsonConvert.SerializeObject(result));
                    Logger.AddLineSuccess();
                    return result;
                }
                else
                {
                    // Only a null list from QueryByDepartment counts as a failure here. Exceptions
                    // from price lookups are handled by the catch instead.
                    Logger.AddLineFailure(o.ErrorMessage);
                    return null;
                }

            }
            catch (Exception ex)
            {
                Logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                Logger.Save();
            }
        }

        /// <summary>
        /// Works like ListDishes, but is restricted to one cuisine and reads through
        /// QueryByCuisines, which takes no dish status argument here.
        /// </summary>
        List<Dish> IiMenuService.ListDishesByCuisines(string cuisinesId, string language, string udid)
        {
            Helper.Logger Logger = new Helper.Logger(Helper.Common.LogFileName);
            Logger.Divide();
            Logger.AddLine("-------=== ListDishesByCuisines ===---------");
            Logger.AddLine(string.Format("cuisinesId   = {0}", cuisinesId));
            Logger.AddLine(string.Format("language   = {0}", language));
            Logger.AddLine(string.Format("udid   = {0}", udid));

            try
            {
                int? recordCount = 0;
                telveDor.Dish o = new telveDor.Dish(Helper.Common.DbConnectString.ToString());
                telveDor.ProductPrice getPriceObj = new telveDor.ProductPrice() { ConnectString = Helper.Common.DbConnectString };
                // cuisinesId is parsed with new Guid before the query runs, so a malformed id
                // returns null. The department id still comes from udid.
                List<telveDor.viewCuisinesProduct> list = o.QueryByCuisines(language, "", "orderno,dishid", "asc", 1000, 1, ref recordCount, new Guid(cuisinesId), GetDepartmentId(udid));
                if (list != null)
                {
                    List<Dish> result = new List<Dish>();
                    for (int i = 0; i < list.Count; i++)
                    {
                        // As in ListDishes, one price lookup is made per row.
                        var productPriceList = getPriceObj.List(list[i].ProductId);
                        List<ProductPrice> pp = new List<ProductPrice>();
                        foreach (telveDor.ProductPrice ppt in productPriceList)
                        {
                            ProductPrice sm = new ProductPrice()
                            {
                                ProductId = ppt.ProductId.ToString(),
                                Unit = ppt.Unit,
                                Price = ppt.Price.ToString(),
                                PriceCode = ppt.PriceCode
                            };
                            pp.Add(sm);
                        }

                        // Uses the same constructor and arguments as ListDishes.
                        Dish d = new Dish(list[i].ProductId,
                                              list[i].ProductNo,
                                              list[i].DepartmentPrice,
                                              list[i].Calorie,
                                              list[i].Unit,
                                              list[i].DepartmentRecommend,
                                              list[i].Comment,
                                              list[i].Name,
                                              list[i].Brief,
                                              list[i].Material,
                                              list[i].Recipes,
                                              list[i].PriceDisplayPosition,
                                              list[i].PriceDisplayColor,
                                              list[i].RecommandOrderNo,
                                              pp);
                        result.Add(d);
                    }
                    Logger.AddLine(string.Format("更新菜肴数量:{0}", result.Count));
                    Logger.AddLine(JsonConvert.SerializeObject(result));
                    Logger.AddLineSuccess();
                    return result;
                }
                else
                {
                    Logger.AddLineFailure(o.ErrorMessage);
                    return null;
                }

            }
            catch (Exception ex)
            {
                Logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                Logger.Save();
            }
        }

        /// <summary>
        /// 获取菜肴以及所有语言说明
        /// </summary>
        List<Dish> IiMenuService.ListDishesByCuisinesAllLanguage(string cuisinesId, string udid)
        {
            // Returns the dishes of one cuisine with text in every language. Rows are grouped by
            // ProductId, the default-language row supplies the Dish's main text, and every row
            // becomes a DishEx in the attached list.
            Helper.Logger Logger = new Helper.Logger(Helper.Common.LogFileName);
            Logger.Divide();
            Logger.AddLine("-------=== ListDishesByCuisinesAllLanguage ===---------");
            Logger.AddLine(string.Format("cuisinesId   = {0}", cuisinesId));
            Logger.AddLine(string.Format("udid   = {0}", udid));
            try
            {
                int? recordCount = 0;
                telveDor.Dish o = new telveDor.Dish(Helper.Common.DbConnectString.ToString());
                // The empty string sits where ListDishesByCuisines passes its language. The
                // grouping below handles several adjacent rows per product, one per LanguageId.
                List<telveDor.viewCuisinesProduct> list = o.QueryByCuisines("", "", "orderno,dishid", "asc", 1000, 1, ref recordCount, new Guid(cuisinesId), GetDepartmentId(udid));
                if (list != null)
                {
                    List<Dish> result = new List<Dish>();
                    // lastCuisinesId and nextCuisinesId hold ProductId values here, since grouping
                    // is by product.
                    Guid lastCuisinesId = Guid.Empty;
                    Guid nextCuisinesId = Guid.Empty;
                    List<DishEx> lstExName = null;
                    // These six fields collect the default-language text of the current product.
                    // They stay empty if the product has no row in that language.
                    string defaultName = "";
                    string defaultUnit = "";
                    string defaultBrief = "";
                    string defaultComment = "";
                    string defaultMaterial = "";
                    string defaultRecipes = "";
                    // Trace for product P with rows P/en and P/zh, with default language zh. At
                    // i=0 an en DishEx is added. At i=1 the defaults are filled from the zh row
                    // and a zh DishEx is added. Because the next id differs, Dish P is emitted
                    // with the zh name and both DishEx entries, and the defaults are cleared.
                    for (int i = 0; i < list.Count; i++)
                    {
                        // The setting is read on every row. If DefaultLanguageId is missing from
                        // appSettings, ToString throws NullReferenceException and the whole call
                        // returns null. Because the defaults are captured before the group check,
                        // a default-language row anywhere in the run counts.
                        if (list[i].LanguageId == System.Configuration.ConfigurationManager.AppSettings["DefaultLanguageId"].ToString())
                        {
                            defaultName = list[i].Name;
                            defaultUnit = list[i].Unit;
                            defaultBrief = list[i].Brief;
                            defaultComment = list[i].Comment;
                            defaultMaterial = list[i].Material;
                            defaultRecipes = list[i].Recipes;
                        }
                        // A change of ProductId from the previous row starts a new DishEx list.
                        // The first row opens one as long as its ProductId is not Guid.Empty.
                        if (list[i].ProductId != lastCuisinesId)
                        {
                            lstExName = new List<DishEx>();
                        }
                        // Each row contributes one DishEx, with Recipes ahead of Material in the
                        // constructor order.
                        DishEx ex = new DishEx(list[i].ProductId.ToString(), list[i].Name, list[i].Brief, list[i].Recipes, 
                                               list[i].Material, list[i].Unit, list[i].LanguageId);
                        lstExName.Add(ex);

                        if (i < list.Count - 1)
                        {
                            nextCuisinesId = list[i + 1].ProductId;
                        }
                        else
                        {
                            nextCuisinesId = Guid.Empty;
                        }

                        // The product is finished on its last row, when the list ends or the next
                        // row has another ProductId.
                        if (i == list.Count-1 || list[i].ProductId != nextCuisinesId)
                        {
                            // Unlike ListDishes, prices are fetched once per product rather than
                            // per row, with a new ProductPrice object each time.
                            telveDor.ProductPrice getPriceObj = new telveDor.ProductPrice() { ConnectString = Helper.Common.DbConnectString };
                            var productPriceList = getPriceObj.List(list[i].ProductId);
                            List<ProductPrice> pp = new List<ProductPrice>();
                            foreach (telveDor.ProductPrice ppt in productPriceList)
                            {
                                ProductPrice sm = new ProductPrice()
                                {
                                    ProductId = ppt.ProductId.ToString(),
                                    Unit = ppt.Unit,
                                    Price = ppt.Price.ToString(),
                                    PriceCode = ppt.PriceCode
                                };
                                pp.Add(sm);
                            }

                            // Price, calorie, Comment and the display settings come from the
                            // group's last row. Name, unit, brief, material and recipes come from
                            // the default-language row. IsByWeight true becomes 1 and false
                            // becomes 2, and Type 0 becomes "1" while any other value becomes "0".
                            Dish d = new Dish(list[i].ProductId, 
                                              list[i].ProductNo, 
                                              list[i].DepartmentPrice, list[i].Calorie, 
                                              defaultUnit, list[i].DepartmentRecommend, 
                                              list[i].Comment, defaultName,defaultBrief, defaultMaterial, 
                                              defaultRecipes, list[i].PriceDisplayPosition, list[i].PriceDisplayColor, (byte)(list[i].IsByWeight ? 1 : 2),
                                              lstExName,list[i].RecommandOrderNo,pp, list[i].Type == 0 ? "1" : "0");
                            result.Add(d);
                            // Clearing the defaults keeps one product's default text from carrying
                            // into the next product when that product lacks a default-language
                            // row.
                            defaultName = defaultUnit = defaultBrief = defaultComment = defaultMaterial = defaultRecipes = "";
                        }

                        // Remembers the ProductId for the next row's group check.
                        lastCuisinesId = list[i].ProductId;
                    }
                    // Counts products, not rows.
                    Logger.AddLine(string.Format("更新菜肴数量:{0}", result.Count));
                    Logger.AddLine(JsonConvert.SerializeObject(result));
                    Logger.AddLineSuccess();
                    return result;
                }
                else
                {
                    // QueryByCuisines returned null, and its reason is on o.ErrorMessage.
                    Logger.AddLineFailure(o.ErrorMessage);
                    return null;
                }

            }
            catch (Exception ex)
            {
                // An invalid cuisinesId, a missing DefaultLanguageId setting or a failing price
                // lookup all end here with a null result.
                Logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                Logger.Save();
            }

        }

    }
}
