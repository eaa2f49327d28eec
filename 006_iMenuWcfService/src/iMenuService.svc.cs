/*
 * Serves menu data over WCF: recommended dishes, cancel reasons, third-level categories, the
 * dishes or drinks of one category, areas, and the tables of an area. Each method reads its data
 * through telveDor entities, or through a data context queried with LINQ, and copies it into the
 * service's own transfer types. Every method uses the same frame: it opens a Logger on
 * Common.LogFileName, logs its name and inputs, works inside try, logs the item count and the
 * result as JSON, and calls Save in finally. Errors come back as null, except in ListCancelReason,
 * which returns a result object with Result false and a Message. The category and dish lists
 * receive one row per language and fold adjacent rows with the same id into one item, so those
 * rows must arrive next to each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Configuration;
using System.Web;
using telveDor;
using iMenuWcfService.Helper;
using iMenuWcfService.Interface;
using iMenuWcfService.Business;
using Newtonsoft.Json; 
namespace iMenuWcfService
{
    public partial class iMenuService : IiMenuService

    {


        #region 推荐菜肴
        /// <summary>
        /// 推荐菜肴
        /// </summary>
        /// <returns></returns>
        List<Dish> IiMenuService.ListRecommendDishes(string menubookid, string udid)
        {
            // Each call gets its own Logger. Save runs in the finally block, so a normal return, a
            // null return or an exception all still write the lines gathered during the call.
            var logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== ListRecommendDishes ===---------");
            logger.AddLine(string.Format("menubookid   = {0}", menubookid));
            logger.AddLine(string.Format("udid   = {0}", udid));
            try
            {
                int? totalRecords = 0;
                var entity =  new telveDor.Dish(Common.DbConnectString.ToString());
                // The menubook id goes through new Guid, so a null or malformed value throws and
                // ends in the catch block as a null result. The language is fixed to zh-cn here,
                // and the department argument comes from the device id through GetDepartmentId.
                var entityList = entity.ListRecommend(new Guid(menubookid),GetDepartmentId(udid), "zh-cn");
                int? r = entityList.Count;
                if (entityList != null)
                {
                    var objList = new List<Dish>();
                    for (int i = 0; i < entityList.Count; i++)
                    {
                        // Prices are fetched one dish at a time: a new ProductPrice entity with
                        // the shared connection string queries this ProductId. Ten recommended
                        // dishes therefore mean ten price lookups after the main query.
                        telveDor.ProductPrice enPriceEntity = new telveDor.ProductPrice();
                        enPriceEntity.ConnectString = Common.DbConnectString;
                        telveDor.ProductPrice priceEntity = enPriceEntity;
                        List<telveDor.ProductPrice> priceEntityList = priceEntity.List(entityList[i].ProductId);
                        List<ProductPrice> PriceList = new List<ProductPrice>();
                        foreach (telveDor.ProductPrice productPriceEntity in priceEntityList)
                        {
                            // Each price row is copied into the service's ProductPrice, with
                            // ProductId and Price turned into text by ToString. The client
                            // receives them in the default string form of their types.
                            ProductPrice productPrice = new ProductPrice
                            {
                                ProductId = productPriceEntity.ProductId.ToString(),
                                Unit = productPriceEntity.Unit,
                                Price = productPriceEntity.Price.ToString(),
                                PriceCode = productPriceEntity.PriceCode
                            };
                            PriceList.Add(productPrice);
                        }
                        // This Dish constructor takes its values by position. The fifteen
                        // arguments map the entity fields in order and end with the price list;
                        // the category methods use an eighteen-argument form instead. Swapping two
                        // arguments of the same type still compiles but changes what the client
                        // sees.
                        var obj = new Dish(
                                entityList[i].ProductId,
                                entityList[i].ProductNo,
                                entityList[i].DepartmentPrice,
                                entityList[i].Calorie,
                                entityList[i].Unit,
                                entityList[i].DepartmentRecommend,
                                entityList[i].Comment,
                                entityList[i].Name,
                                entityList[i].Brief,
                                entityList[i].Material,
                                entityList[i].Recipes,
                                entityList[i].PriceDisplayPosition,
                                entityList[i].PriceDisplayColor,
                                entityList[i].RecommandOrderNo,
                                PriceList
                            );
                        objList.Add(obj);
                    }
                    // The count and then the whole list, serialized by Json.NET, go into the log,
                    // so the size of each entry grows with the number of dishes and their price
                    // rows.
                    logger.AddLine(string.Format("更新菜肴数量:{0}", objList.Count));
                    logger.AddLine(JsonConvert.SerializeObject(objList));
                    logger.AddLineSuccess();
                    return objList;
                }
                else
                {
                    // The entity keeps its own error text for the failed query. That text is
                    // logged, while the client gets only null.
                    logger.AddLineFailure(entity.ErrorMessage);
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends here: a bad Guid, a failed price query or a constructor
                // error. It is logged in full with its stack trace and turned into null, so the
                // client sees the same null as for a failed query.
                logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                logger.Save();
            }
        }
        #endregion

        #region 退菜理由
        /// <summary>
        /// 退菜理由
        /// </summary>
        /// <returns></returns>
        InvokeResultCancelReasons IiMenuService.ListCancelReason( string udid)
        {
            Logger logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== ListCancelReason ===---------");
            logger.AddLine(string.Format("udid   = {0}", udid));
            // One result object is returned on every path: Result true with Reasons on success, or
            // Result false with Message on failure.
            InvokeResultCancelReasons result = new InvokeResultCancelReasons();
            try
            {
                // The DefaultDepartment app setting is parsed as a Guid first. If that setting is
                // absent or malformed, new Guid throws and the call reports failure with the
                // exception's message.
                var defDepId = new Guid(ConfigurationManager.AppSettings["DefaultDepartment"]);
                dbDataContext db = new dbDataContext(Common.DbConnectString.ToString());
                // Only reasons with Status 1 are read, sorted by Code. ToList runs the query at
                // once, so a database error surfaces here and ends in the catch block.
                var olist = db.CancelReason.Where(x => x.Status == 1).OrderBy(x => x.Code).ToList();

                if (olist != null)
                {
                    var businessList = new List<Business.CancelReason>();
                    for (int i = 0; i < olist.Count; i++)
                    {
                        // Only Code and Title are copied into the transfer type. The other columns
                        // of the row are not sent to the client.
                        Business.CancelReason data = new Business.CancelReason
                        {
                            Code = olist[i].Code,
                            Title = olist[i].Title
                        };
                        businessList.Add(data);
                    }
                    // An empty reason table still counts as success: Result is true and Reasons is
                    // an empty list.
                    result.Result = true;
                    result.Reasons = businessList;
                    logger.AddLine(string.Format("更新退菜理由数量:{0}", businessList.Count));
                    logger.AddLine(JsonConvert.SerializeObject(businessList));
                    logger.AddLineSuccess();
                    return result;
                }
                else
                {
                    logger.AddLineFailure("更新退菜理由信息失败!");
                    result.Result = false;
                    result.Message = "更新退菜理由信息失败!";
                    return result;
                }
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                result.Result = false;
                // The log keeps the full exception text from ToString, while the client gets only
                // ex.Message.
                result.Message = ex.Message;
                return result;
            }
            finally
            {
                logger.Save();
            }
        }
        #endregion

        #region 三级菜类
        /// <summary>
        /// 三级菜类
        /// </summary>
        /// <returns></returns>
        List<Catalog> IiMenuService.ListCatalogs(string cuisinesId, string language)
        {
            Logger logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== ListCatalogs ===---------");
            logger.AddLine(string.Format("cuisinesId   = {0}", cuisinesId));
            logger.AddLine(string.Format("language   = {0}", language));
            try
            {
                int? totalRecords = 0;
                telveDor.Cuisines entity = new telveDor.Cuisines(Common.DbConnectString.ToString());
                // This queries the children of the given parent category in the requested
                // language, sorted by orderno and then cuisinesid ascending, passing 1000 and 1 as
                // the numeric arguments; the total comes back through totalRecords. The grouping
                // below needs all rows of one CuisinesId to sit next to each other. This sort
                // guarantees that whenever rows of the same category share an orderno.
                var entityList = entity.QueryByParent(new Guid(cuisinesId), language, "", "orderno,cuisinesid", "asc", 1000, 1, ref totalRecords);
                if (entityList != null)
                {
                    var objList = new List<Catalog>();
                    // CatalogId holds the previous row's id and NextCatalogId the next row's id.
                    // Together they mark where the run of rows for one category starts and where
                    // it ends.
                    Guid CatalogId = Guid.Empty;
                    Guid NextCatalogId = Guid.Empty;
                    List<CuisinesEx> nameList = null;
                    for (int i = 0; i < entityList.Count; i++)
                    {
                        // A changed id means a new run has begun, so the per-category name list
                        // starts over.
                        if (entityList[i].CuisinesId != CatalogId)
                        {
                            nameList = new List<CuisinesEx>();
                        }
                        var catalogEx = new CuisinesEx(
                            entityList[i].Name,
                            entityList[i].LanguageId
                        );
                        nameList.Add(catalogEx);//多语言菜类暂时无用
                        // This looks one row ahead. Past the last row, the next id is set to
                        // Guid.Empty, and the end-of-list test below also catches that row.
                        if (i < entityList.Count - 1)
                        {
                            NextCatalogId = entityList[i + 1].CuisinesId;
                        }
                        else
                        {
                            NextCatalogId = Guid.Empty;
                        }
                        // A Catalog is emitted when its run ends, and it takes Name from the last
                        // row of the run. For rows A/zh, A/en, B/zh: i = 0 emits nothing, i = 1
                        // emits A with the en row's name, and i = 2 emits B, giving two catalogs.
                        if (i == entityList.Count - 1 || entityList[i].CuisinesId != NextCatalogId)
                        {
                            var obj = new Catalog(
                                entityList[i].Name,
                                entityList[i].CuisinesId.ToString()
                                );
                            objList.Add(obj);
                        }
                        // This is recorded after the emit check, so the next iteration's
                        // start-of-run test compares against this row.
                        CatalogId = entityList[i].CuisinesId;
                    }
                    logger.AddLine(string.Format("更新三级菜类数量:{0}", objList.Count));
                    logger.AddLine(JsonConvert.SerializeObject(objList));
                    logger.AddLineSuccess();
                    return objList;
                }
                else
                {
                    logger.AddLine(entity.ErrorMessage);  
                    return null;
                }
            }
            catch (Exception ex)
            {
                logger.AddLine(ex.ToString());
                return null;
            }
            finally
            {
                logger.Save();
            }
        }
        #endregion

        #region 三级菜类所有语言
        /// <summary>
        /// 三级菜类所有语言
        /// </summary>
        /// <returns></returns>
        List<Catalog> IiMenuService.ListCatalogsAllLanguage(string cuisinesId)
        {
            Logger logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== ListCatalogsAllLanguage ===---------");
            logger.AddLine(string.Format("cuisinesId   = {0}", cuisinesId));
            try
            {
                int? totalRecords = 0;
                telveDor.Cuisines entity = new telveDor.Cuisines(Common.DbConnectString.ToString());
                // This is the same query as ListCatalogs but with an empty language argument.
                // Every row that comes back becomes one CatalogEx in its category's list.
                var entityList = entity.QueryByParent(new Guid(cuisinesId), "", "", "orderno,cuisinesid", "asc", 1000, 1, ref totalRecords);
                if (entityList != null)
                {
                    var objList = new List<Catalog>();
                    Guid CatalogId = Guid.Empty;
                    Guid NextCatalogId = Guid.Empty;
                    // catalogExList collects the entries of the current category. catalogName
                    // holds the category's default-language name once that row has been seen.
                    List<CatalogEx> catalogExList = null;
                    string catalogName = "";
                    for (int i = 0; i < entityList.Count; i++)
                    {
                        // catalogName is only set by a default-language row and is reset after
                        // each category, so a category without such a row gets "".
                        // The DefaultLanguageId setting is read on every row; if it is missing,
                        // ToString throws and the call returns null.
                        if (entityList[i].LanguageId == ConfigurationManager.AppSettings["DefaultLanguageId"].ToString())
                        {
                            catalogName = entityList[i].Name;
                        }
                        if (entityList[i].CuisinesId != CatalogId)
                        {
                            // Each category gets a new list rather than a cleared one, because the
                            // list object is handed to the Catalog built at the end of the
                            // previous run.
                            catalogExList = new List<CatalogEx>();
                        }
                        // Every row adds an entry with its id, name and language id, whether or
                        // not it is the default-language row.
                        var catalogEx = new CatalogEx(
                            entityList[i].CuisinesId.ToString(),
                            entityList[i].Name,
                            entityList[i].LanguageId
                        );
                        catalogExList.Add(catalogEx);
                        if (i < entityList.Count - 1)
                        {
                            NextCatalogId = entityList[i + 1].CuisinesId;
                        }
                        else
                        {
                            NextCatalogId = Guid.Empty;
                        }
                        // At the end of a run, the Catalog gets the default-language name plus all
                        // the collected entries. Take rows A/zh, A/en, B/en, with zh as
                        // DefaultLanguageId: A is named from its zh row and has two entries, while
                        // B is named "" and has one entry.
                        if (i == entityList.Count - 1 || entityList[i].CuisinesId != NextCatalogId)
                        {
                            var obj = new Catalog(
                                catalogName,
                                entityList[i].CuisinesId.ToString(),
                                catalogExList
                                );
                            objList.Add(obj);
                            catalogName = "";
                        }
                        CatalogId = entityList[i].CuisinesId;
                    }
                    logger.AddLine(string.Format("更新三级菜类数量:{0}", objList.Count));
                    logger.AddLine(JsonConvert.SerializeObject(objList));
                    logger.AddLineSuccess();
                    return objList;
                }
                else
                {
                    // A null list is logged with the entity's ErrorMessage and reported to the
                    // client as null.
                    logger.AddLineFailure(entity.ErrorMessage);
                    return null;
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

        #region 三级菜类菜肴 已弃用
        /// <summary>
        /// 三级菜类菜肴
        /// </summary>
        /// <returns></returns>
        [Obsolete("该接口已过时,弃用")]
        List<Dish> IiMenuService.ListDishesByCatalog(string cuisinesId, string language, string udid)
        {
            Logger logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== ListDishesByCatalog ===---------");
            logger.AddLine(string.Format("cuisinesId   = {0}", cuisinesId));
            logger.AddLine(string.Format("language   = {0}", language));
            logger.AddLine(string.Format("udid   = {0}", udid));
            try
            {
                telveDor.Cuisines cuisinesEntity = new telveDor.Cuisines(Common.DbConnectString.ToString());
                Drink drinkEntity = new Drink(Common.DbConnectString.ToString());
                // Both the drink list and the season-dish list are loaded before the category type
                // is read. The switch below then uses only the list that matches that type.
                var drinkEntityList = drinkEntity.ListByCuisines(new Guid(cuisinesId), language, GetDepartmentId(udid));
                SeasonDish seasonDishEntity = new SeasonDish(Common.DbConnectString.ToString());
                var seasonDishEntityList = seasonDishEntity.ListByCuisines(new Guid(cuisinesId), language, GetDepartmentId(udid));
                // Load looks up the category by id and reports whether it found one. When it
                // returns false, the method returns null without writing a failure line.
                if (cuisinesEntity.Load(new Guid(cuisinesId)))
                {
                    // Type 2 lists season dishes and type 4 lists drinks.
                    switch (cuisinesEntity.Type)
                    {
                        case 2://三级菜类菜肴
                            if (seasonDishEntityList != null)
                            {
                                var objList = new List<Dish>();
                                // outerProductId is the previous row's product and innerProductId
                                // the next row's product. As in the category methods, they mark
                                // the run of language rows for one product.
                                Guid outerProductId = Guid.Empty;
                                Guid innerProductId = Guid.Empty;
                                List<DishEx> nameList = null;
                                string name = "";
                                string unit = "";
                                for (int i = 0; i < seasonDishEntityList.Count; i++)
                                {
                                    // name and unit come from the default-language row and are
                                    // reset after each product.
                                    if (seasonDishEntityList[i].LanguageId == ConfigurationManager.AppSettings["DefaultLanguageId"].ToString())
                                    {
                                        name = seasonDishEntityList[i].Name;
                                        unit = seasonDishEntityList[i].Unit;
                                    }
                                    // A new product starts its own language list, because the
                                    // previous list was handed to that product's Dish.
                                    if (seasonDishEntityList[i].ProductId != outerProductId)
                                    {
                                        nameList = new List<DishEx>();
                                    }
                                    // For season dishes, DishEx carries only the id, name, unit
                                    // and language of each row. The three text fields in between
                                    // are left empty.
                                    var nameExt = new DishEx(
                                        seasonDishEntityList[i].ProductId.ToString(),
                                        seasonDishEntityList[i].Name,
                                        "",
                                        "",
                                        "",
                                        seasonDishEntityList[i].Unit,
                                        seasonDishEntityList[i].LanguageId
                                        );
                                    nameList.Add(nameExt);
                                    if (i < seasonDishEntityList.Count - 1)
                                    {
                                        innerProductId = seasonDishEntityList[i + 1].ProductId;
                                    }
                                    else
                                    {
                                        innerProductId = Guid.Empty;
                                    }
                                    // When a product's run ends, its prices are queried once and
                                    // one Dish is built. The price lookup therefore runs once per
                                    // product, not once per language row.
                                    if (i == seasonDishEntityList.Count - 1 || seasonDishEntityList[i].ProductId != innerProductId)
                                    {
                                        telveDor.ProductPrice enPriceEntity = new telveDor.ProductPrice();
                                        enPriceEntity.ConnectString = Common.DbConnectString;
                                        telveDor.ProductPrice priceEntity = enPriceEntity;
                                        List<telveDor.ProductPrice> priceEntityList = priceEntity.List(seasonDishEntityList[i].ProductId);
                                        List<ProductPrice> PriceList = new List<ProductPrice>();
                                        foreach (telveDor.ProductPrice productPriceEntity in priceEntityList)
                                        {
                                            ProductPrice productPrice = new ProductPrice
                                            {
                                                ProductId = productPriceEntity.ProductId.ToString(),
                                                Unit = productPriceEntity.Unit,
                                                Price = productPriceEntity.Price.ToString(),
                                                PriceCode = productPriceEntity.PriceCode
                                            };
                                            PriceList.Add(productPrice);
                                        }
                                        // The positional arguments are a zero temperature, the
                                        // default-language unit and name, an empty brief, and
                                        // three empty text fields. The fourteenth position holds
                                        // the fixed byte 2, where ListDishesByCatalogAllLanguage
                                        // passes 1 for by-weight items; then come the language
                                        // list, 0, the prices and "0".
                                        var obj = new Dish(
                                                    seasonDishEntityList[i].ProductId,
                                                    seasonDishEntityList[i].ProductNo,
                                                    seasonDishEntityList[i].DepartmentPrice,
                                                    Decimal.Parse("0"),//时价菜没有温度
                                                    unit,
                                                    seasonDishEntityList[i].DepartmentRecommend,
                                                    "",//时价菜没有菜肴简介
                                                    name,
                                                    "",
                                                    "",
                                                    "",
                                                    seasonDishEntityList[i].PriceDisplayPosition,
                                                    seasonDishEntityList[i].PriceDisplayColor,
                                                    (byte)2,
                                                    nameList,
                                                    0,
                                                    PriceList,
                                                    "0"
                                                );
                                        objList.Add(obj);
                                        name = unit = "";
                                    }
                                    outerProductId = seasonDishEntityList[i].ProductId;
                                }
                                logger.AddLine(string.Format("更新三级菜类时价菜数量:{0}", objList.Count));
                                logger.AddLine(JsonConvert.SerializeObject(objList));
                                logger.AddLineSuccess();
                                return objList;
                            }
                            else
                            {
                                logger.AddLineFailure(seasonDishEntity.ErrorMessage);
                                return null;
                            }
                        case 4://三级菜类酒水
                            if (drinkEntityList != null)
                            {
                                var objList = new List<Dish>();
                                Guid outerProductId = Guid.Empty;
                                Guid innerProductId = Guid.Empty;
                                List<DishEx> nameList = null;
                                string name = "";
                                string capacity = "";//单位
                                string summary = "";//简介
                                string year = "";//年份
                                string place = "";//产地
                                for (int i = 0; i < drinkEntityList.Count; i++)
                                {
                                    // Name, capacity, summary, year and place are taken from the
                                    // default-language row of the current drink.
                                    if (drinkEntityList[i].LanguageId == ConfigurationManager.AppSettings["DefaultLanguageId"].ToString())
                                    {
                                        name = drinkEntityList[i].Name;
                                        capacity = drinkEntityList[i].Capacity;
                                        summary = drinkEntityList[i].Summary;
                                        year = drinkEntityList[i].Year;
                                        place = drinkEntityList[i].Place;
                                    }
                                    if (drinkEntityList[i].ProductId != outerProductId)
                                    {
                                        nameList = new List<DishEx>();
                                    }
                                    // Each drink entry carries summary, place, year and capacity
                                    // per language, in the order this constructor expects.
                                    var nameExt = new DishEx(
                                        drinkEntityList[i].ProductId.ToString(),
                                        drinkEntityList[i].Name,
                                        drinkEntityList[i].Summary,
                                        drinkEntityList[i].Place,
                                        drinkEntityList[i].Year,
                                        drinkEntityList[i].Capacity,
                                        drinkEntityList[i].LanguageId
                                        );
                                    nameList.Add(nameExt);
                                    if (i < drinkEntityList.Count - 1)
                                    {
                                        innerProductId = drinkEntityList[i + 1].ProductId;
                                    }
                                    else
                                    {
                                        innerProductId = Guid.Empty;
                                    }
                                    if (i == drinkEntityList.Count - 1 || drinkEntityList[i].ProductId != innerProductId)
                                    {
                                        telveDor.ProductPrice enPriceEntity = new telveDor.ProductPrice();
                                        enPriceEntity.ConnectString = Common.DbConnectString;
                                        telveDor.ProductPrice priceEntity = enPriceEntity;
                                        List<telveDor.ProductPrice> priceEntityList = priceEntity.List(drinkEntityList[i].ProductId);
                                        List<ProductPrice> PriceList = new List<ProductPrice>();
                                        foreach (telveDor.ProductPrice productPriceEntity in priceEntityList)
                                        {
                                            ProductPrice productPrice = new ProductPrice
                                            {
                                                ProductId = productPriceEntity.ProductId.ToString(),
                                                Unit = productPriceEntity.Unit,
                                                Price = productPriceEntity.Price.ToString(),
                                                PriceCode = productPriceEntity.PriceCode
                                            };
                                            PriceList.Add(productPrice);
                                        }
                                        // Capacity goes in the unit position, and summary, year
                                        // and place fill the three text positions after the name.
                                        var obj = new Dish(
                                                    drinkEntityList[i].ProductId,
                                                    drinkEntityList[i].ProductNo,
                                                    drinkEntityList[i].DepartmentPrice,
                                                    Decimal.Parse(drinkEntityList[i].Temperature == "" ? "0" : drinkEntityList[i].Temperature),
                                                    capacity,
                                                    drinkEntityList[i].DepartmentRecommend,
                                                    "",//酒水没有菜肴简介
                                                    name,
                                                    summary,
                                                    year,
                                                    place,
                                                    drinkEntityList[i].PriceDisplayPosition,
                                                    drinkEntityList[i].PriceDisplayColor,
                                                    (byte)2,
                                                    nameList,
                                                    0,
                                                    PriceList,
                                                    "0"
                                                );
                                        objList.Add(obj);
                                    }
                                    outerProductId = drinkEntityList[i].ProductId;
                                }
                                logger.AddLine(string.Format("更新三级菜类酒水数量:{0}", objList.Count));
                                logger.AddLine(JsonConvert.SerializeObject(objList));
                                logger.AddLineSuccess();
                                return objList;
                            }
                            else
                            {
                                logger.AddLineFailure(drinkEntity.ErrorMessage);
                                return null;
                            }
                    }
                    // This is reached for category types other than 2 and 4. The client gets null,
                    // and no failure line is logged.
                    return null; 
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the Guid parse, either list query, Load or any price lookup all
                // land here and give null.
                logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                logger.Save();
            }
        }
        #endregion

        #region 三级菜类菜肴(所有语言)
        /// <summary>
        /// 三级菜类菜肴
        /// </summary>
        /// <returns></returns>
        List<Dish> IiMenuService.ListDishesByCatalogAllLanguage(string cuisinesId, string udid)
        {
            Logger logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== ListDishesByCatalogAllLanguage ===---------");
            logger.AddLine(string.Format("cuisinesId   = {0}", cuisinesId));
            logger.AddLine(string.Format("udid   = {0}", udid));
            try
            {
                telveDor.Cuisines cuisinesEntity = new telveDor.Cuisines(Common.DbConnectString.ToString());
                Drink drinkEntity = new Drink(Common.DbConnectString.ToString());
                // An empty language argument is passed. The rows that come back are folded per
                // product, with one DishEx for each row.
                var drinkEntityList = drinkEntity.ListByCuisines(new Guid(cuisinesId), "", GetDepartmentId(udid));
                SeasonDish seasonDishEntity = new SeasonDish(Common.DbConnectString.ToString());
                var seasonDishEntityList = seasonDishEntity.ListByCuisines(new Guid(cuisinesId), "", GetDepartmentId(udid));
                if (cuisinesEntity.Load(new Guid(cuisinesId)))
                {
                    switch (cuisinesEntity.Type)
                    {
                        // These are the same two branches as ListDishesByCatalog. They differ in
                        // the language argument, the cooking way, the by-weight flag and how bad
                        // temperatures are handled.
                        case 2://三级菜类菜肴
                            if (seasonDishEntityList != null)
                            {
                                var objList = new List<Dish>();
                                Guid outerProductId = Guid.Empty;
                                Guid innerProductId = Guid.Empty;
                                List<DishEx> nameList = null;
                                string name = "";
                                string unit = "";
                                string cookingWay = "";
                                for (int i = 0; i < seasonDishEntityList.Count; i++)
                                {
                                    // name, unit and cookingWay come from the default-language row
                                    // and are reset after each product.
                                    if (seasonDishEntityList[i].LanguageId == ConfigurationManager.AppSettings["DefaultLanguageId"].ToString())
                                    {
                                        name = seasonDishEntityList[i].Name;
                                        unit = seasonDishEntityList[i].Unit;
                                        cookingWay = seasonDishEntityList[i].CookingWay;
                                    }
                                    if (seasonDishEntityList[i].ProductId != outerProductId)
                                    {
                                        nameList = new List<DishEx>();
                                    }
                                    // For season dishes, the fourth DishEx field carries
                                    // CookingWay, the slot that drinks use for Place.
                                    var nameExt = new DishEx(
                                        seasonDishEntityList[i].ProductId.ToString(),
                                        seasonDishEntityList[i].Name,
                                        "",
                                        seasonDishEntityList[i].CookingWay,
                                        "",
                                        seasonDishEntityList[i].Unit,
                                        seasonDishEntityList[i].LanguageId
                                        );
                                    nameList.Add(nameExt);
                                    if (i < seasonDishEntityList.Count - 1)
                                    {
                                        innerProductId = seasonDishEntityList[i + 1].ProductId;
                                    }
                                    else
                                    {
                                        innerProductId = Guid.Empty;
                                    }
                                    if (i == seasonDishEntityList.Count - 1 || seasonDishEntityList[i].ProductId != innerProductId)
                                    {
                                        telveDor.ProductPrice enPriceEntity = new telveDor.ProductPrice();
                                        enPriceEntity.ConnectString = Common.DbConnectString;
                                        telveDor.ProductPrice priceEntity = enPriceEntity;
                                        List<ProductPrice> PriceList = new List<ProductPrice>();
                                        if (seasonDishEntityList[i] != null)
                                        {
                                            var priceEntityList1 = priceEntity.List(seasonDishEntityList[i].ProductId);
                                            foreach (var productPriceEntity in priceEntityList1)
                                            {
                                                ProductPrice productPrice = new ProductPrice
                                                {
                                                    ProductId = productPriceEntity.ProductId.ToString(),
                                                    Unit = productPriceEntity.Unit,
                                                    Price = productPriceEntity.Price.ToString(),
                                                    PriceCode = productPriceEntity.PriceCode
                                                };
                                                PriceList.Add(productPrice);
                                            }
                                        }
                                        // IsByWeight marks by-weight items with 1 and all others
                                        // with 2. cookingWay fills the eleventh position, where
                                        // drinks pass place.
                                        var obj = new Dish(
                                                    seasonDishEntityList[i].ProductId,
                                                    seasonDishEntityList[i].ProductNo,
                                                    seasonDishEntityList[i].DepartmentPrice,
                                                    Decimal.Parse("0"),//时价菜没有温度
                                                    unit,
                                                    seasonDishEntityList[i].DepartmentRecommend,
                                                    "",//时价菜没有菜肴简介
                                                    name,
                                                    "",
                                                    "",
                                                    cookingWay,
                                                    seasonDishEntityList[i].PriceDisplayPosition,
                                                    seasonDishEntityList[i].PriceDisplayColor,
                                                    (byte)(seasonDishEntityList[i].IsByWeight ? 1 : 2),
                                                    nameList,
                                                    0,
                                                    PriceList,
                                                    "0"
                                                );
                                        objList.Add(obj);
                                        name = unit = cookingWay = "";
                                    }
                                    outerProductId = seasonDishEntityList[i].ProductId;
                                }
                                logger.AddLine(string.Format("更新三级菜类时价菜数量:{0}", objList.Count));
                                logger.AddLine(JsonConvert.SerializeObject(objList));
                                logger.AddLineSuccess();
                                return objList;
                            }
                            else
                            {
                                logger.AddLineFailure(seasonDishEntity.ErrorMessage);
                                return null;
                            }
                        case 4://三级菜类酒水
                            if (drinkEntityList != null)
                            {
                                var objList = new List<Dish>();
                                Guid outerProductId = Guid.Empty;
                                Guid innerProductId = Guid.Empty;
                                List<DishEx> nameList = null;
                                string name = "";
                                string unit = "";
                                string capacity = "";
                                string summary = "";//简介
                                string year = "";//年份
                                string place = "";//产地
                                // drinkTemperature is declared outside the loop and is assigned
                                // only when a default-language row is read.
                                decimal drinkTemperature = 0;
                                for (int i = 0; i < drinkEntityList.Count; i++)
                                {
                                    if (drinkEntityList[i].LanguageId == ConfigurationManager.AppSettings["DefaultLanguageId"].ToString())
                                    {
                                        name = drinkEntityList[i].Name;
                                        // Unit is trimmed here, so a null Unit on the
                                        // default-language row throws, and the outer catch returns
                                        // null for the whole call.
                                        unit = drinkEntityList[i].Unit.Trim();
                                        capacity = drinkEntityList[i].Capacity;
                                        // A bad temperature is handled locally: the product number
                                        // and raw text are logged, the value falls back to 0, and
                                        // the listing goes on. For example, Temperature "cold" on
                                        // product 1001 logs that pair and sends 0. An empty string
                                        // becomes 0 without a log line.
                                        try
                                        {
                                            drinkTemperature = Decimal.Parse(drinkEntityList[i].Temperature == "" ? "0" : drinkEntityList[i].Temperature);
                                        }
                                        catch
                                        {
                                            drinkTemperature = 0;
                                            logger.AddLine(string.Format("温度输入错误! 菜肴编号:{0} 错误内容:{1}", drinkEntityList[i].ProductNo, drinkEntityList[i].Temperature));
                                        }
                                        summary = drinkEntityList[i].Summary;
                                        year = drinkEntityList[i].Year;
                                        place = drinkEntityList[i].Place;
                                    }
                                    if (drinkEntityList[i].ProductId != outerProductId)
                                    {
                                        nameList = new List<DishEx>();
                                    }
                                    // The DishEx unit slot gets the row's untrimmed Unit, while
                                    // the Dish itself uses the trimmed default-language unit.
                                    var nameExt = new DishEx(
                                        drinkEntityList[i].ProductId.ToString(),
                                        drinkEntityList[i].Name,
                                        drinkEntityList[i].Summary,
                                        drinkEntityList[i].Place,
                                        drinkEntityList[i].Year,
                                        drinkEntityList[i].Unit,
                                        drinkEntityList[i].LanguageId
                                        );
                                    nameList.Add(nameExt);
                                    if (i < drinkEntityList.Count - 1)
                                    {
                                        innerProductId = drinkEntityList[i + 1].ProductId;
                                    }
                                    else
                                    {
                                        innerProductId = Guid.Empty;
                                    }
                                    if (i == drinkEntityList.Count - 1 || drinkEntityList[i].ProductId != innerProductId)
                                    {
                                        telveDor.ProductPrice enPriceEntity = new telveDor.ProductPrice();
                                        enPriceEntity.ConnectString = Common.DbConnectString;
                                        telveDor.ProductPrice priceEntity = enPriceEntity;
                                        List<telveDor.ProductPrice> priceEntityList = priceEntity.List(drinkEntityList[i].ProductId);
                                        List<ProductPrice> PriceList = new List<ProductPrice>();
                                        foreach (telveDor.ProductPrice productPriceEntity in priceEntityList)
                                        {
                                            ProductPrice productPrice = new ProductPrice
                                            {
                                                ProductId = productPriceEntity.ProductId.ToString(),
                                                Unit = productPriceEntity.Unit,
                                                Price = productPriceEntity.Price.ToString(),
                                                PriceCode = productPriceEntity.PriceCode
                                            };
                                            PriceList.Add(productPrice);
                                        }
                                        // Here unit fills the fifth position and capacity the
                                        // seventh. ListDishesByCatalog puts capacity in the fifth,
                                        // and the recommended list fills the seventh from Comment.
                                        var obj = new Dish(
                                                    drinkEntityList[i].ProductId,
                                                    drinkEntityList[i].ProductNo,
                                                    drinkEntityList[i].DepartmentPrice,
                                                    drinkTemperature,
                                                    unit,
                                                    drinkEntityList[i].DepartmentRecommend,
                                                    capacity,
                                                    name,
                                                    summary,
                                                    year,
                                                    place,
                                                    drinkEntityList[i].PriceDisplayPosition,
                                                    drinkEntityList[i].PriceDisplayColor,
                                                    (byte)(drinkEntityList[i].IsByWeight ? 1 : 2),
                                                    nameList,
                                                                                                      0,
                                                                                                      PriceList,
                                                    "0"
                                                );
                                        objList.Add(obj);
                                    }
                                    outerProductId = drinkEntityList[i].ProductId;
                                }
                                logger.AddLine(string.Format("更新三级菜类酒水数量:{0}", objList.Count));
                                logger.AddLine(JsonConvert.SerializeObject(objList));
                                logger.AddLineSuccess();
                                return objList;
                            }
                            else
                            {
                                logger.AddLineFailure(drinkEntity.ErrorMessage);
                                return null;
                            }
                    }
                    return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the Guid parse, either list query, Load, Trim or a price lookup
                // end here as null.
                logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                logger.Save();
            }
        }
        #endregion

        #region 区域信息
        /// <summary>
        /// 区域信息
        /// </summary>
        /// <returns></returns>
        List<Area> IiMenuService.ListAreas(string iPadId)
        {
            Logger logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== ListAreas ===---------");
            logger.AddLine(string.Format("iPadId   = {0}", iPadId));
            try
            {
                var entity = new telveDor.Area(Common.DbConnectString.ToString());
                // The iPad id is turned into a department id, and the areas are listed for that
                // department.
                var departmentId = GetDepartmentId(iPadId);
                var entityList = entity.List(departmentId);
                if (entityList != null)
                {
                    var objList = new List<Area>();
                    foreach (var entityItem in entityList)
                    {
                        // Each area is copied as id, name and code, in that order.
                        var obj = new Area(
                            entityItem.AreaId,
                            entityItem.AreaName,
                            entityItem.AreaCode
                            );
                        objList.Add(obj);
                    }
                    logger.AddLine(string.Format("更新区域信息数量:{0}", objList.Count));
                    logger.AddLine(JsonConvert.SerializeObject(objList));
                    logger.AddLineSuccess();
                    return objList;
                }
            else
            {
                logger.AddLineFailure(entity.ErrorMessage);
                    return null;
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

        #region 查询区域下的餐台
        /// <summary>
        /// 查询区域下的餐台
        /// </summary>
        /// <returns></returns>
        List<Table> IiMenuService.ListAllTables(string areaId)
        {
            Logger logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== ListAllTables ===---------");
            logger.AddLine(string.Format("areaId   = {0}", areaId));
            try
            {
                int? totalRecords = 0;
                
                var entity = new telveDor.TableBox(Common.DbConnectString.ToString());
                // Tables of the area are read with an empty filter string, sorted by tableboxid
                // ascending, passing 10000 and 1 as the numeric arguments. A malformed areaId
                // makes new Guid throw, and the call ends as null.
                var entityList = entity.Query("", "tableboxid", "asc", 10000, 1, ref totalRecords, new Guid(areaId));
                if (entityList != null)
                {
                    var objList = new List<Table>();
                    for (int i = 0; i < entityList.Count; i++)
                    {
                        // Seven fields are copied by position for each table: id, name, code,
                        // status, position, shape and seat count.
                        var obj = new Table(
                            entityList[i].TableBoxId,
                            entityList[i].Name,
                            entityList[i].Code,
                            entityList[i].Status,
                            entityList[i].Position,
                            entityList[i].Shape,
                            entityList[i].SeatNum
                            );
                        objList.Add(obj);
                    }
                    logger.AddLine(string.Format("更新区域餐桌数量:{0}", objList.Count));
                    logger.AddLine(JsonConvert.SerializeObject(objList));
                    logger.AddLineSuccess();
                    return objList;
                }
            else
            {
                logger.AddLineFailure(entity.ErrorMessage);
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a bad areaId, is logged in full and turned into null.
                logger.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                logger.Save();
            }
        }
        #endregion

    }
}
