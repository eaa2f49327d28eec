/*
 * Serves the iMenuService contract operations for moving an order to another table, dish prices
 * and sale status, the device welcome page, document file lists, guest-request catalogs and their
 * entries, and the WX menu-import steps. Each operation opens a Logger, writes a header and its
 * arguments, does its work inside try/catch/finally and saves the log in finally. Database work
 * uses a new telveDor.dbDataContext per call, disposed before the method returns. Operations that
 * return InvokeResult report a failure as Result false with a Message; the list and object
 * operations return null instead. The WX import steps all go through WxCall, and WxMenuAdd puts
 * the new menu book's id in Message, which is the kind of id the cook style and cuisine steps take
 * as menubookId.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iMenuWcfService.Helper;
using iMenuWcfService.Interface;

namespace iMenuWcfService
{
    /// <summary>
    /// The contract operations that no other piece implements.
    /// </summary>
    public partial class iMenuService : IiMenuService
    {
        #region 换台
        /// <summary>
        /// Succeeds only when the OrderChangeTable stored procedure returns 0. Any other return
        /// value gives Result false with no Message. A malformed id makes Guid.Parse throw, which
        /// the catch turns into Result false with the exception's message.
        /// </summary>
        InvokeResult IiMenuService.OrderChangeTable(string orderId, string tableId, string newTableId)
        {
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== OrderChangeTable ===---------");
            xLog.AddLine(string.Format("orderId   = {0}", orderId));
            xLog.AddLine(string.Format("tableId   = {0}", tableId));
            xLog.AddLine(string.Format("newTableId   = {0}", newTableId));

            InvokeResult _result = new InvokeResult();
            try
            {
                using (var xDb = new telveDor.dbDataContext(Common.DbConnectString))
                {
                    // The ids are parsed inside the using block, so a FormatException here still
                    // disposes the context before the catch runs.
                    if (xDb.OrderChangeTable(Guid.Parse(orderId), Guid.Parse(tableId), Guid.Parse(newTableId)) == 0)
                    {
                        xLog.AddLineSuccess();
                        _result.Result = true;
                    }
                    else
                    {
                        xLog.AddLineFailure("运行失败[存储过程返回不为0]");
                        _result.Result = false;
                    }
                }
                return _result;
            }
            catch (Exception e)
            {
                // The log gets the full exception text, including the stack trace, while the
                // caller gets only e.Message.
                xLog.AddLineFailure(e.ToString());
                _result.Result = false;
                _result.Message = e.Message;
                return _result;
            }
            finally
            {
                // Because this runs in finally, the log is saved on the success, failure and
                // exception paths alike.
                xLog.Save();
            }
        }
        #endregion

        #region 菜品价格和状态
        /// <summary>
        /// The price and sale status of every dish of the device's restaurant.
        /// </summary>
        InvokeResultProductPriceAndStatus IiMenuService.ListProductsPriceAndStatus(string uuid)
        {
            var logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== ListProductsPriceAndStatus ===---------");
            logger.AddLine(string.Format("uuid   = {0}", uuid));

            var result = new InvokeResultProductPriceAndStatus();
            try
            {
                // The id is resolved before the context opens. Any exception from this lookup
                // reaches the catch and gives Result false.
                Guid departmentId = GetDepartmentId(uuid);
                using (var xDb = new telveDor.dbDataContext(Common.DbConnectString))
                {
                    // Only products with Status above zero are listed, in the restaurant's OrderNo
                    // order. ToList runs the query while the context is still open; a deferred
                    // query would fail once the using block disposes the context.
                    var rows = (from dp in xDb.DepartmentProduct
                                join p in xDb.Product on dp.ProductId equals p.ProductId
                                where dp.DepartmentID == departmentId && p.Status > 0
                                orderby dp.OrderNo
                                select new { dp.ProductId, p.ProductNo, dp.DepartmentPrice, dp.SaleStatus }).ToList();
                    // Maps the rows in memory to the contract type and turns the Guid ProductId
                    // into its string form.
                    result.Products = rows.Select(x => new ProductPriceAndStatus
                    {
                        ProductId = x.ProductId.ToString(),
                        Code = x.ProductNo,
                        Price = x.DepartmentPrice,
                        Status = x.SaleStatus
                    }).ToList();
                }
                result.Result = true;
                logger.AddLine("Products:" + result.Products.Count);
                logger.AddLineSuccess();
                return result;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                result.Result = false;
                result.Message = ex.Message;
                return result;
            }
            finally
            {
                logger.Save();
            }
        }
        #endregion

        #region 欢迎页
        /// <summary>
        /// The welcome page assigned to the device that is valid now, the newest first; null when
        /// there is none.
        /// </summary>
        WelcomePage IiMenuService.LoadWelcomePage(string iPadId)
        {
            var logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== LoadWelcomePage ===---------");
            logger.AddLine(string.Format("iPadId   = {0}", iPadId));
            try
            {
                using (var xDb = new telveDor.dbDataContext(Common.DbConnectString))
                {
                    // Now is read once, so both time bounds are compared with the same instant.
                    // Both bounds are inclusive: a page whose EndTime equals now is still shown.
                    DateTime now = DateTime.Now;
                    // When several active pages are assigned to the device, the one with the
                    // latest CheckInTime wins.
                    var page = (from d in xDb.Device
                                join dw in xDb.DeviceWelcomePage on d.DeviceId equals dw.DeviceId
                                join w in xDb.WelcomePage on dw.WelcomePageId equals w.WelcomePageId
                                where d.UUID == iPadId && w.Status > 0 && w.StartTime <= now && w.EndTime >= now
                                orderby w.CheckInTime descending
                                select w).FirstOrDefault();
                    // A device with no valid page is logged as a failure and gets null. The catch
                    // below also returns null, so callers cannot tell the two cases apart.
                    if (page == null)
                    {
                        logger.AddLineFailure("没有欢迎页");
                        return null;
                    }
                    // Takes the first active photo of the page. The query has no ordering, so it
                    // does not fix which photo is chosen when there are several. When there is no
                    // photo, ImageFile becomes an empty string.
                    var image = (from wp in xDb.WelcomePagePhoto
                                 join p in xDb.WelcomePhoto on wp.WelcomePhotoId equals p.WelcomePhotoId
                                 where wp.WelcomePageId == page.WelcomePageId && p.Status > 0
                                 select p.ImgUrl).FirstOrDefault();
                    // Positions are stored as "x*y" and colours as hex "RRGGBB" (see the back office).
                    string[] titleAxis = (page.TitleAxis ?? "0*0").Split('*');
                    // A missing axis defaults to 0,0, and "120*45" gives Left 120 and Top 45. A
                    // stored value without '*' splits into one element, so reading index 1 throws
                    // and the whole call returns null.
                    string[] contentAxis = (page.ContentAxis ?? "0*0").Split('*');
                    // Convert.ToInt32 with base 16 reads "FF0000" as 16711680 and a null colour as
                    // 0. Content is split on line breaks after carriage returns are removed, so
                    // "a\r\nb" gives the two lines "a" and "b".
                    var result = new WelcomePage
                    {
                        Title = page.Title,
                        TitleColor = Convert.ToInt32(page.TitleColor, 16),
                        TitleLeft = int.Parse(titleAxis[0]),
                        TitleTop = int.Parse(titleAxis[1]),
                        Content = (page.Content ?? "").Replace("\r", "").Split('\n'),
                        ContentColor = Convert.ToInt32(page.ContentColor, 16),
                        ContentLeft = int.Parse(contentAxis[0]),
                        ContentTop = int.Parse(contentAxis[1]),
                        ImageFile = image ?? ""
                    };
                    logger.AddLineSuccess();
                    return result;
                }
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                // A malformed colour or axis ends up here as well, so the device gets null just as
                // when no page exists.
                return null;
            }
            finally
            {
                logger.Save();
            }
        }
        #endregion

        #region 文件
        /// <summary>
        /// The files in the Files folder of the service.
        /// </summary>
        List<DocFile> IiMenuService.ListDocFiles()
        {
            // The folder name is relative to the application's physical root; see
            // ListDocFiles(string).
            return ListDocFiles("Files");
        }

        /// <summary>
        /// The files in the folder Files/&lt;DepartmentId&gt; of the device's restaurant.
        /// </summary>
        List<DocFile> IiMenuService.ListDocFilesEx(string udid)
        {
            // The folder name uses the Guid's default hyphenated string form, so the folders on
            // disk must be named that way.
            return ListDocFiles("Files/" + GetDepartmentId(udid).ToString());
        }

        /// <summary>
        /// Builds the list that both public file operations return. Each entry holds the file name
        /// and a Url made of the folder plus "/" plus the name, for example "Files/menu.pdf".
        /// </summary>
        private List<DocFile> ListDocFiles(string folder)
        {
            var logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== ListDocFiles ===---------");
            logger.AddLine(string.Format("folder   = {0}", folder));
            try
            {
                string dir = Path.Combine(System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath, folder);
                var result = new List<DocFile>();
                // A missing folder gives an empty list, not null. Null is returned only when an
                // exception occurs.
                if (Directory.Exists(dir))
                {
                    // Sorting the full paths keeps the order the same from one call to the next,
                    // since Directory.GetFiles does not promise any order.
                    foreach (string file in Directory.GetFiles(dir).OrderBy(x => x))
                    {
                        string name = Path.GetFileName(file);
                        result.Add(new DocFile { FileName = name, Url = folder + "/" + name });
                    }
                }
                logger.AddLine("Files:" + result.Count);
                logger.AddLineSuccess();
                return result;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                logger.Save();
            }
        }
        #endregion

        #region 口味要求
        /// <summary>
        /// The guest-request catalogs, named in the default language.
        /// </summary>
        List<ModifierList> IiMenuService.ListModifierList()
        {
            var logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== ListModifierList ===---------");
            try
            {
                using (var xDb = new telveDor.dbDataContext(Common.DbConnectString))
                {
                    // Catalog names are looked up only in Common.DefaultLanguageId, whatever the
                    // caller's language.
                    string languageId = Common.DefaultLanguageId;
                    // Only catalogs with Status above zero are listed, ordered by CatalogCode. The
                    // name lookup is a subquery inside the projection, so it is part of the same
                    // query instead of a second round trip per catalog.
                    var rows = (from c in xDb.GuestRequestCatalog
                                where c.Status > 0
                                orderby c.CatalogCode
                                select new
                                {
                                    c.GuestRequestCatalogId,
                                    c.CatalogCode,
                                    Name = xDb.GuestRequestCatalogEx.Where(x => x.GuestRequestCatalogId == c.GuestRequestCatalogId && x.LanguageId == languageId).Select(x => x.Name).FirstOrDefault()
                                }).ToList();
                    // When a catalog has no name in the default language, its CatalogCode is shown
                    // as the name.
                    var result = rows.Select(x => new ModifierList { ModifierListId = x.GuestRequestCatalogId.ToString(), Name = x.Name ?? x.CatalogCode }).ToList();
                    logger.AddLine("ModifierLists:" + result.Count);
                    logger.AddLineSuccess();
                    return result;
                }
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                logger.Save();
            }
        }

        /// <summary>
        /// The guest requests of one catalog.
        /// </summary>
        List<Modifier> IiMenuService.ListModifier(string modifierListId)
        {
            var logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== ListModifier ===---------");
            logger.AddLine(string.Format("modifierListId   = {0}", modifierListId));
            try
            {
                // A malformed id makes the Guid constructor throw, and the call then returns null.
                Guid catalogId = new Guid(modifierListId);
                using (var xDb = new telveDor.dbDataContext(Common.DbConnectString))
                {
                    // The guest requests are reached through the assignment table. Only those with
                    // Status above zero are listed, ordered by Code.
                    var rows = (from a in xDb.GuestRequestCatalogAssign
                                join g in xDb.GuestRequest on a.GuestRequestId equals g.GuestRequestId
                                where a.GuestRequestCatalogId == catalogId && g.Status > 0
                                orderby g.Code
                                select new { g.GuestRequestId, g.Code, g.Name }).ToList();
                    // Each entry gets the caller's modifierListId string back as given, not the
                    // parsed Guid reformatted.
                    var result = rows.Select(x => new Modifier
                    {
                        ModifierId = x.GuestRequestId.ToString(),
                        Code = x.Code,
                        Name = x.Name,
                        ModifierListId = modifierListId
                    }).ToList();
                    logger.AddLine("Modifiers:" + result.Count);
                    logger.AddLineSuccess();
                    return result;
                }
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                logger.Save();
            }
        }
        #endregion

        #region PI录入接口
        /// <summary>
        /// All restaurants, one row per language.
        /// </summary>
        List<telveDor.viewDepartment> IiMenuService.WXListAllDepartment()
        {
            // The WX operations write to Common.WxLogFileName, separate from the device log.
            var logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine("-------=== WXListAllDepartment ===---------");
            try
            {
                using (var xDb = new telveDor.dbDataContext(Common.DbConnectString))
                {
                    // Materializes the whole view with ToList before the context is disposed.
                    var result = xDb.viewDepartment.ToList();
                    logger.AddLine("Departments:" + result.Count);
                    logger.AddLineSuccess();
                    return result;
                }
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                logger.Save();
            }
        }

        /// <summary>
        /// Creates a menu book for the restaurant, to import the POS menu into.
        /// </summary>
        InvokeResult IiMenuService.WxMenuAdd(string DepartmentId)
        {
            // The id is created here, not by the database, so it can be handed back in Message
            // after the insert.
            Guid menuBookId = Guid.NewGuid();
            telveDor.MenuBook menuBook = new telveDor.MenuBook() { ConnectString = Common.DbConnectString };
            // The step passes a fixed name and the "zh-cn" language. menuBook.ErrorMessage is read
            // only when Add returns false. A malformed DepartmentId throws inside the step, and
            // WxCall turns that into Result false.
            InvokeResult invokeResult = WxCall("WxMenuAdd", string.Format("DepartmentId   = {0}", DepartmentId),
                () => menuBook.Add(menuBookId, "导入菜谱", "", "", "", "", "", new Guid(DepartmentId), "zh-cn", 1), () => menuBook.ErrorMessage);
            if (invokeResult.Result)
            {
                // On success Message carries the new menu book id instead of an error; on failure
                // it keeps the error text.
                invokeResult.Message = menuBookId.ToString();
            }
            return invokeResult;
        }

        /// <summary>
        /// Retires the cook style with this code in the menu book, so that the import can add it
        /// again.
        /// </summary>
        InvokeResult IiMenuService.WxCookstyleUpdate(string menubookId, string scode)
        {
            // Each call builds its own CookStyle object with the connection string. Its
            // ErrorMessage, read after the call, becomes Message when the update returns false.
            telveDor.CookStyle cookStyle = new telveDor.CookStyle() { ConnectString = Common.DbConnectString };
            return WxCall("WxCookstyleUpdate", string.Format("menubookId={0} scode={1}", menubookId, scode),
                () => cookStyle.UpateCookStyleByCode(new Guid(menubookId), scode), () => cookStyle.ErrorMessage);
        }

        /// <summary>
        /// Result is true when the menu book holds a cook style with this code.
        /// </summary>
        InvokeResult IiMenuService.WxCookstyleList(string menubookId, string scode)
        {
            // A false Result means either that the code was not found or that the lookup failed;
            // Message holds cookStyle.ErrorMessage in both cases.
            telveDor.CookStyle cookStyle = new telveDor.CookStyle() { ConnectString = Common.DbConnectString };
            return WxCall("WxCookstyleList", string.Format("menubookId={0} scode={1}", menubookId, scode),
                () => cookStyle.ListCookStyleByCode(new Guid(menubookId), scode), () => cookStyle.ErrorMessage);
        }

        /// <summary>
        /// Retires the cuisine with this code under the cook style styleCode, so that the import can
        /// add it again.
        /// </summary>
        InvokeResult IiMenuService.WxCuisinesUpdate(string menubookId, string scode, string styleCode)
        {
            // Takes the same shape as the cook style update, with the cuisine additionally
            // identified by its cook style's styleCode.
            telveDor.Cuisines cuisines = new telveDor.Cuisines() { ConnectString = Common.DbConnectString };
            return WxCall("WxCuisinesUpdate", string.Format("menubookId={0} scode={1} styleCode={2}", menubookId, scode, styleCode),
                () => cuisines.UpateCuisinessByCode(new Guid(menubookId), scode, styleCode), () => cuisines.ErrorMessage);
        }

        /// <summary>
        /// Result is true when the menu book holds a cuisine with this code under the cook style
        /// styleCode.
        /// </summary>
        InvokeResult IiMenuService.WxCuisinesList(string menubookId, string scode, string styleCode)
        {
            // As with the cook style lookup, a false Result can mean not found or failed; check
            // Message to tell them apart.
            telveDor.Cuisines cuisines = new telveDor.Cuisines() { ConnectString = Common.DbConnectString };
            return WxCall("WxCuisinesList", string.Format("menubookId={0} scode={1} styleCode={2}", menubookId, scode, styleCode),
                () => cuisines.ListCuisinessByCode(new Guid(menubookId), scode, styleCode), () => cuisines.ErrorMessage);
        }

        /// <summary>
        /// Syncs a dish's name, price, unit and sale status in one restaurant from the POS.
        /// </summary>
        InvokeResult IiMenuService.WxProductUpdate(string departmentCode, string productNo, string productName, string DishPrice_BigPlate, string DishPrice_MiddlePlate, string DishPrice, string DishUnit, string DishStatus, string guestRequest)
        {
            // The price, unit and status arguments are handed to UpdateByWx as the strings
            // received from the caller.
            telveDor.Product product = new telveDor.Product() { ConnectString = Common.DbConnectString };
            return WxCall("WxProductUpdate", string.Format("departmentCode={0} productNo={1} productName={2} price={3}/{4}/{5} unit={6} status={7} guestRequest={8}",
                    departmentCode, productNo, productName, DishPrice_BigPlate, DishPrice_MiddlePlate, DishPrice, DishUnit, DishStatus, guestRequest),
                () => product.UpdateByWx(departmentCode, productNo, productName, DishPrice_BigPlate, DishPrice_MiddlePlate, DishPrice, DishUnit, DishStatus),
                () => product.ErrorMessage);
        }

        /// <summary>
        /// Removes the extra prices (specs) of the dish, before the import adds them again.
        /// </summary>
        InvokeResult IiMenuService.WxProductSpecClean(string productNo)
        {
            // The step succeeds only when the ProductPriceClean procedure returns 0. The context
            // is created and disposed inside the lambda, so it is closed before WxCall writes its
            // log. A non-zero return gives this fixed message.
            return WxCall("WxProductSpecClean", string.Format("productNo={0}", productNo), () =>
            {
                using (var xDb = new telveDor.dbDataContext(Common.DbConnectString))
                {
                    return xDb.ProductPriceClean(null, productNo) == 0;
                }
            }, () => "执行存储过程[ProductPriceClean]失败!");
        }

        /// <summary>
        /// Adds an extra price (spec priceCode with its unit) to the dish with the code ProductNo.
        /// </summary>
        InvokeResult IiMenuService.WxProductPriceAdd(string ProductNo, string priceCode, string unit, string unitPrice)
        {
            telveDor.Product product = new telveDor.Product() { ConnectString = Common.DbConnectString };
            // The variable is captured by both lambdas. The step sets it before each point where
            // it can return false, so error() reports the stage that failed.
            string message = "";
            return WxCall("WxProductPriceAdd", string.Format("ProductNo={0} priceCode={1} unit={2} unitPrice={3}", ProductNo, priceCode, unit, unitPrice), () =>
            {
                // The trimmed code is used for the lookup, while the message quotes ProductNo as
                // received. Load also sets product.ProductId, which the insert below uses.
                if (!product.Load(ProductNo.Trim()))
                {
                    message = "菜品编码不存在:" + ProductNo + " " + product.ErrorMessage;
                    return false;
                }
                using (var xDb = new telveDor.dbDataContext(Common.DbConnectString))
                {
                    // The message is set before the procedure runs, so a non-zero return reports
                    // it. If decimal.Parse throws instead, WxCall reports the exception's message
                    // and this text is ignored.
                    message = "执行存储过程[ProductPriceAdd]失败!";
                    // Each extra price row gets a new Guid. decimal.Parse follows the current
                    // culture, so "12.50" reads as 12.5 only where '.' is the decimal separator.
                    return xDb.ProductPriceAdd(Guid.NewGuid(), decimal.Parse(unitPrice.Trim()), unit.Trim(), priceCode.Trim(), product.ProductId) == 0;
                }
            }, () => message);
        }

        /// <summary>
        /// Marks the dish with the code ProductNo as recommended in the restaurants that sell it;
        /// Result is false when it already is (or the code is unknown).
        /// </summary>
        InvokeResult IiMenuService.WxProductRecommendAdd(string ProductNo, string name)
        {
            string message = "";
            return WxCall("WxProductRecommendAdd", string.Format("ProductNo={0} name={1}", ProductNo, name), () =>
            {
                using (var xDb = new telveDor.dbDataContext(Common.DbConnectString))
                {
                    string code = ProductNo.Trim();
                    // Selects the restaurant rows of the active dish with this code that are not
                    // yet recommended. An empty result therefore covers both "already recommended
                    // everywhere" and "no such code".
                    var rows = (from dp in xDb.DepartmentProduct
                                join p in xDb.Product on dp.ProductId equals p.ProductId
                                where p.Status > 0 && p.ProductNo == code && !dp.DepartmentRecommend
                                select dp).ToList();
                    if (rows.Count == 0)
                    {
                        message = "已推荐此菜或菜品编码不存在:" + ProductNo;
                        return false;
                    }
                    // The rows are tracked by the context, so setting the flag and calling
                    // SubmitChanges once writes every restaurant's row in that single call.
                    foreach (var row in rows)
                    {
                        row.DepartmentRecommend = true;
                    }
                    xDb.SubmitChanges();
                    return true;
                }
            }, () => message);
        }

        /// <summary>
        /// Runs one WX import step with its log: Result is what the step returns, Message the
        /// error on failure.
        /// </summary>
        private InvokeResult WxCall(string operation, string parameters, Func<bool> step, Func<string> error)
        {
            // Each step gets its own WX log entry made of the operation name and the preformatted
            // parameter text.
            var logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine(string.Format("-------=== {0} ===---------", operation));
            logger.AddLine(parameters);
            InvokeResult invokeResult = new InvokeResult();
            try
            {
                // The step runs inside the try, so exceptions thrown by it (malformed Guids, parse
                // errors, database errors) become Result false with the exception's message.
                if (step())
                {
                    logger.AddLineSuccess();
                    invokeResult.Result = true;
                }
                else
                {
                    invokeResult.Result = false;
                    // error() is evaluated only after the step has returned false, so values the
                    // step wrote into captured variables are visible to it.
                    invokeResult.Message = error();
                    logger.AddLineFailure(invokeResult.Message);
                }
                return invokeResult;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                invokeResult.Result = false;
                invokeResult.Message = ex.Message;
                return invokeResult;
            }
            finally
            {
                logger.Save();
            }
        }
        #endregion
    }
}
