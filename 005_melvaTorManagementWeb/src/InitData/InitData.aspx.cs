/*
 * Seeds a department's menu data from InitCloudData.xml on the page's first, non-postback load,
 * then shows a success alert. InitImenuData walks the XML tree: menu books, then cook styles, then
 * cuisines, and under each cuisines either dishes or sub-cuisines that hold drinks. For every node
 * it adds a Chinese ("zh-cn") record with a fresh Guid and then updates the same id with the
 * English ("en-us") text. After each write it copies the node's source images through the Move
 * helpers into upload folders. The copied files are named with a fixed prefix plus the new id,
 * which is the same name the record stores. The static path properties choose a per-department
 * folder when the ServerType setting is "Cloud" and a shared folder otherwise.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ELMEVEX.Framework;
using ELMEVEX.Framework.Data;
using System.Xml;
using telveDor;

namespace melvaTorManagementWeb.InitData
{
    public partial class InitData : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The import runs only on the initial request, not on postbacks. Each such request
            // creates a complete new set of records with new GUIDs, so loading the page twice
            // seeds the data twice.
            if (!IsPostBack)
            {
                this.InitImenuData();
                // Reached only if InitImenuData returned normally. An exception from it propagates
                // out of Page_Load, and no alert is shown.
                Alert("数据初始化成功！");
            }
        }


        /// <summary>
        /// Folder for cook style images. When ServerType equals "Cloud" exactly (ordinal,
        /// case-sensitive), the department id is inserted: department D gives
        /// "~/UserFiles/D/CookStyle/". Any other value gives "~/UserFiles/CookStyle/". The value is
        /// rebuilt on every read, so it follows the current UserState.DepartmentID.
        /// </summary>
        public static string CookStyleUploadFilePath
        {
            get
            {
                return SiteConfig.AppSetting("ServerType") == "Cloud" ? string.Format("~/UserFiles/{0}/CookStyle/", UserState.DepartmentID) : "~/UserFiles/CookStyle/";
            }
        }

        /// <summary>
        /// Receives the menu book CP and CPT images in InitImenuData. It follows the same Cloud
        /// rule as CookStyleUploadFilePath.
        /// </summary>
        public static string MenuBookUploadFilePath
        {
            get
            {
                return SiteConfig.AppSetting("ServerType") == "Cloud" ? string.Format("~/UserFiles/{0}/MenuBook/", UserState.DepartmentID) : "~/UserFiles/MenuBook/";
            }
        }


        /// <summary>
        /// Second menu book folder, ViewSetup, which receives the CommendPage, FirstPage and
        /// LastPage images rather than the MenuBook folder.
        /// </summary>
        public static string MenuBookUploadFilePath2
        {
            get
            {
                return SiteConfig.AppSetting("ServerType") == "Cloud" ? string.Format("~/UserFiles/{0}/ViewSetup/", UserState.DepartmentID) : "~/UserFiles/ViewSetup/";
            }
        }

        /// <summary>
        /// Folder for the cuisines images with prefixes SBS and SBSS, chosen by the same Cloud
        /// rule.
        /// </summary>
        public static string CuisinesUploadFilePath
        {
            get
            {
                return SiteConfig.AppSetting("ServerType") == "Cloud" ? string.Format("~/UserFiles/{0}/Cuisines/", UserState.DepartmentID) : "~/UserFiles/Cuisines/";
            }
        }


        /// <summary>
        /// Copies one image to upLoadPath, then a language subfolder, then Prefix + id + ".png".
        /// The subfolder comes from the page's LanguageID member. InitImenuData calls the overload
        /// with an explicit language instead.
        /// </summary>
        public void MoveCookStyleImage(Guid nameId, String soureFileUrl, String Prefix, String upLoadPath)
        {
            try
            {
                var languagePath = SiteConfig.Language2path(LanguageID);

                // Language2path supplies the subfolder name. The records in InitImenuData store
                // names starting with cn/ or en/, so this folder has to line up with that prefix
                // for a stored name to find its file. Example: upLoadPath
                // "~/UserFiles/CookStyle/", prefix "BS" and id G give "~/UserFiles/CookStyle/" +
                // language folder + "/BS" + Guid2String(G) + ".png".
                var targetFileDirectory = System.IO.Path.Combine(upLoadPath, languagePath);

                //本图片将要移动位置
                var targetFileUrl = System.IO.Path.Combine(targetFileDirectory, string.Format(Prefix + "{0}{1}", Guid2String(nameId), ".png"));

                // Server.MapPath turns the "~/" virtual path into a physical one. The folder is
                // created before the copy so that a first import into an empty tree works.
                ELMEVEX.Framework.IO.Directory.CreateDirectory(Server.MapPath(targetFileDirectory), false);
                // An existing target is deleted first, and the copy below runs only if the source
                // exists. So a missing source leaves no file at the target, rather than keeping
                // the old one.
                if (System.IO.File.Exists(Server.MapPath(targetFileUrl)))
                {
                    System.IO.File.Delete(Server.MapPath(targetFileUrl));
                }

                if (System.IO.File.Exists(Server.MapPath(soureFileUrl)))
                {
                    // Overwrite is true, although the delete above has already cleared the target.
                    System.IO.File.Copy(Server.MapPath(soureFileUrl), Server.MapPath(targetFileUrl), true);
                }
            }
            catch (Exception)
            {
                // Rethrows the same exception with its stack trace; InitImenuData's own handler
                // then wraps it.
                throw;
            }
        }



        /// <summary>
        /// Same steps as the overload above, but the language folder comes from languageId. This
        /// lets InitImenuData put the zh-cn and en-us copies of one id into separate folders within
        /// a single request.
        /// </summary>
        public void MoveCookStyleImage(Guid nameId, String soureFileUrl, String Prefix, String upLoadPath, string languageId)
        {
            try
            {
                // InitImenuData passes only "zh-cn" or "en-us" here.
                var languagePath = SiteConfig.Language2path(languageId);

                var targetFileDirectory = System.IO.Path.Combine(upLoadPath, languagePath);

                //本图片将要移动位置
                var targetFileUrl = System.IO.Path.Combine(targetFileDirectory, string.Format(Prefix + "{0}{1}", Guid2String(nameId), ".png"));

                ELMEVEX.Framework.IO.Directory.CreateDirectory(Server.MapPath(targetFileDirectory), false);
                // Same delete-then-copy order: if soureFileUrl does not exist, an earlier file at
                // this target is removed and not replaced.
                if (System.IO.File.Exists(Server.MapPath(targetFileUrl)))
                {
                    System.IO.File.Delete(Server.MapPath(targetFileUrl));
                }

                if (System.IO.File.Exists(Server.MapPath(soureFileUrl)))
                {
                    System.IO.File.Copy(Server.MapPath(soureFileUrl), Server.MapPath(targetFileUrl), true);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Like MoveCookStyleImage but with no language subfolder: the file lands directly in
        /// upLoadPath. Example: prefix "D", DishUploadFilePath and drink id G give
        /// "~/UserFiles/Dish/D" + Guid2String(G) + ".png" outside Cloud mode. That is the name
        /// stored in the drink's detail ProductPicture record.
        /// </summary>
        public void MoveDrinkImage(Guid nameId, String soureFileUrl, String Prefix, String upLoadPath)
        {
            try
            {
                //本图片将要移动位置
                var targetFileDirectory = upLoadPath;
                // Prefix becomes part of the format string itself, so a brace in it would be read
                // as a format item. An empty prefix yields just the id plus .png, which is used
                // for main pictures.
                var targetFileUrl = System.IO.Path.Combine(targetFileDirectory, string.Format(Prefix + "{0}{1}", Guid2String(nameId), ".png"));

                // Creates the directory, deletes any old target, then copies only if the source
                // exists, with the same missing-source result as the other helpers.
                ELMEVEX.Framework.IO.Directory.CreateDirectory(Server.MapPath(targetFileDirectory), false);
                if (System.IO.File.Exists(Server.MapPath(targetFileUrl)))
                {
                    System.IO.File.Delete(Server.MapPath(targetFileUrl));
                }

                if (System.IO.File.Exists(Server.MapPath(soureFileUrl)))
                {
                    System.IO.File.Copy(Server.MapPath(soureFileUrl), Server.MapPath(targetFileUrl), true);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Folder for the main and detail pictures of both dishes and drinks, chosen by the same
        /// Cloud rule.
        /// </summary>
        public static string DishUploadFilePath
        {
            get
            {
                return SiteConfig.AppSetting("ServerType") == "Cloud" ? string.Format("~/UserFiles/{0}/Dish/", UserState.DepartmentID) : "~/UserFiles/Dish/";
            }
        }

        /// <summary>
        /// Holds the Chinese dish note image, matching the "cn/N..." name stored for it in
        /// InitImenuData.
        /// </summary>
        public static string DishNoteCnUploadFilePath
        {
            get
            {
                return SiteConfig.AppSetting("ServerType") == "Cloud" ? string.Format("~/UserFiles/{0}/Dish/cn/", UserState.DepartmentID) : "~/UserFiles/Dish/cn/";
            }
        }
        /// <summary>
        /// English counterpart of the note folder, matching the stored "en/N..." name.
        /// </summary>
        public static string DishNoteEnUploadFilePath
        {
            get
            {
                return SiteConfig.AppSetting("ServerType") == "Cloud" ? string.Format("~/UserFiles/{0}/Dish/en/", UserState.DepartmentID) : "~/UserFiles/Dish/en/";
            }
        }

        /// <summary>
        /// Same as MoveDrinkImage. Dish note images get their language only from the choice of
        /// folder, cn or en.
        /// </summary>
        public void MoveDishImage(Guid nameId, String soureFileUrl, String Prefix, String upLoadPath)
        {
            try
            {
                //本图片将要移动位置
                var targetFileDirectory = upLoadPath;
                // Example: prefix "N", DishNoteEnUploadFilePath and product id P give
                // "~/UserFiles/Dish/en/N" + Guid2String(P) + ".png" outside Cloud mode.
                var targetFileUrl = System.IO.Path.Combine(targetFileDirectory, string.Format(Prefix + "{0}{1}", Guid2String(nameId), ".png"));

                ELMEVEX.Framework.IO.Directory.CreateDirectory(Server.MapPath(targetFileDirectory), false);
                if (System.IO.File.Exists(Server.MapPath(targetFileUrl)))
                {
                    System.IO.File.Delete(Server.MapPath(targetFileUrl));
                }

                if (System.IO.File.Exists(Server.MapPath(soureFileUrl)))
                {
                    System.IO.File.Copy(Server.MapPath(soureFileUrl), Server.MapPath(targetFileUrl), true);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies a file between two full virtual paths. The target's folder is everything before
        /// its last '/'.
        /// </summary>
        public void MoveFile(String soureFileUrl, String targetFileUrl)
        {
            try
            {
                // The target must contain '/'. With none, LastIndexOf returns -1 and Substring(0,
                // -1) throws ArgumentOutOfRangeException. Example: "~/a/b.png" gives the folder
                // "~/a".
                var bootIndex = targetFileUrl.LastIndexOf('/');

                ELMEVEX.Framework.IO.Directory.CreateDirectory(Server.MapPath(targetFileUrl.Substring(0, bootIndex)), false);
                // As in the other helpers, the old target is deleted before the source is checked.
                if (System.IO.File.Exists(Server.MapPath(targetFileUrl)))
                {
                    System.IO.File.Delete(Server.MapPath(targetFileUrl));
                }

                if (System.IO.File.Exists(Server.MapPath(soureFileUrl)))
                {
                    System.IO.File.Copy(Server.MapPath(soureFileUrl), Server.MapPath(targetFileUrl), true);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Imports the whole menu tree. Every child node visited must be an element carrying all
        /// the attributes read below. Attributes[...] returns null for a missing attribute, and
        /// .Value on it then throws, which ends the import partway through.
        /// </summary>
        public void InitImenuData()
        {
            try
            {
                var document = new XmlDocument();
                // The file name is resolved relative to the current request's folder. Load throws
                // on a missing or malformed file, and the catch below wraps that.
                document.Load(Server.MapPath("InitCloudData.xml"));
                var xmlElement = document.DocumentElement;

                // One-based sort position for menu books. It is incremented after each node
                // whether or not its Add succeeded, so positions follow XML order with gaps where
                // an add failed: the third menu book node always gets 3.
                int cookStyleSort = 1;
                foreach (XmlNode menuBookNode in xmlElement.ChildNodes)
                {
                    // Only the source image paths come from the XML. The names stored in the
                    // record are built below from the new id.
                    string name = menuBookNode.Attributes["name"].Value;
                    string englishname = menuBookNode.Attributes["englishname"].Value;

                    string pictureUrl = menuBookNode.Attributes["PictureUrl"].Value;
                    string pictureUrlT = menuBookNode.Attributes["PictureUrlT"].Value;
                    string pictureUrlC = menuBookNode.Attributes["PictureUrlC"].Value;
                    string pictureUrlF = menuBookNode.Attributes["PictureUrlF"].Value;
                    string pictureUrlL = menuBookNode.Attributes["PictureUrlL"].Value;

                    string englishPictureUrl = menuBookNode.Attributes["englishPictureUrl"].Value;
                    string englishPictureUrlT = menuBookNode.Attributes["englishPictureUrlT"].Value;
                    string englishPictureUrlC = menuBookNode.Attributes["englishPictureUrlC"].Value;
                    string englishPictureUrlF = menuBookNode.Attributes["englishPictureUrlF"].Value;
                    string englishPictureUrlL = menuBookNode.Attributes["englishPictureUrlL"].Value;

                    MenuBook menuBook = new MenuBook { ConnectString = SiteConfig.ConnectString };
                    // Ids are always generated here and never read from the XML, so a repeated
                    // import creates new rows rather than matching existing ones.
                    Guid menubookID = Guid.NewGuid();

                    //添加中文菜单，更新英文
                    if (menuBook.Add(
                        menubookID,
                        name,
                        string.Format("cn/CP{0}.png", Guid2String(menubookID)),
                        string.Format("cn/CPT{0}.png", Guid2String(menubookID)),
                        string.Format("cn/CommendPage{0}.png", Guid2String(menubookID)),
                        string.Format("cn/FirstPage{0}.png", Guid2String(menubookID)),
                        string.Format("cn/LastPage{0}.png", Guid2String(menubookID)),
                       UserState.DepartmentID,
                       "zh-cn", cookStyleSort
                       ))
                    {
                        // English data is written as an update to the same id with "en-us", and
                        // only after the Chinese add reported success. The Update result is not
                        // checked, so the images and children below are processed even if it
                        // fails.
                        menuBook.Update(
                            menubookID,
                            englishname,
                            string.Format("en/CP{0}.png", Guid2String(menubookID)),
                            string.Format("en/CPT{0}.png", Guid2String(menubookID)),
                            string.Format("en/CommendPage{0}.png", Guid2String(menubookID)),
                            string.Format("en/FirstPage{0}.png", Guid2String(menubookID)),
                            string.Format("en/LastPage{0}.png", Guid2String(menubookID)),
                            "en-us", cookStyleSort);
                        // Each image is saved as prefix + id in the zh-cn and then the en-us
                        // language folder, matching the cn/ and en/ names passed to Add and
                        // Update. CP and CPT go to the MenuBook folder; the other three go to
                        // ViewSetup. Example: id M is stored as "cn/CP" + Guid2String(M) + ".png",
                        // and the file goes under the MenuBook zh-cn folder with the same CP name.
                        MoveCookStyleImage(menubookID, pictureUrl, "CP", MenuBookUploadFilePath, "zh-cn");
                        MoveCookStyleImage(menubookID, pictureUrlT, "CPT", MenuBookUploadFilePath, "zh-cn");
                        MoveCookStyleImage(menubookID, pictureUrlC, "CommendPage", MenuBookUploadFilePath2, "zh-cn");
                        MoveCookStyleImage(menubookID, pictureUrlF, "FirstPage", MenuBookUploadFilePath2, "zh-cn");
                        MoveCookStyleImage(menubookID, pictureUrlL, "LastPage", MenuBookUploadFilePath2, "zh-cn");

                        MoveCookStyleImage(menubookID, englishPictureUrl, "CP", MenuBookUploadFilePath, "en-us");
                        MoveCookStyleImage(menubookID, englishPictureUrlT, "CPT", MenuBookUploadFilePath, "en-us");
                        MoveCookStyleImage(menubookID, englishPictureUrlC, "CommendPage", MenuBookUploadFilePath2, "en-us");
                        MoveCookStyleImage(menubookID, englishPictureUrlF, "FirstPage", MenuBookUploadFilePath2, "en-us");
                        MoveCookStyleImage(menubookID, englishPictureUrlL, "LastPage", MenuBookUploadFilePath2, "en-us");



                        //菜式
                        int cuisinesSort = 1;
                        // Cook styles of this menu book. Despite its name, cuisinesSort is their
                        // position counter, and it restarts at 1 for each menu book.
                        foreach (XmlNode cookStyleNode in menuBookNode.ChildNodes)
                        {
                            string cookStylename = cookStyleNode.Attributes["name"].Value;
                            string cookStylemenuimage = cookStyleNode.Attributes["menuimage"].Value;
                            string cookStyletitleimage = cookStyleNode.Attributes["titleimage"].Value;
                            string cookStyleenglishname = cookStyleNode.Attributes["englishname"].Value;
                            string cookStyleenglishmenuimage = cookStyleNode.Attributes["englishmenuimage"].Value;
                            string cookStyleenglishtitleimage = cookStyleNode.Attributes["englishtitleimage"].Value;


                            CookStyle cookStyle = new CookStyle { ConnectString = SiteConfig.ConnectString };
                            // A fresh id for the cook style, which is added with menubookID as its
                            // parent. BS names its menu image and BST its title image, in both
                            // languages.
                            Guid cookStyleID = Guid.NewGuid();
                            //添加菜系父级
                            if (cookStyle.Add(
                                    cookStyleID,
                                    "",
                                    cuisinesSort,
                                    cookStylename,
                                    string.Format("cn/BST{0}.png", Guid2String(cookStyleID)),
                                    string.Format("cn/BS{0}.png", Guid2String(cookStyleID)),
                                    menubookID,
                                   "zh-cn", ""))
                            {

                                // The result of Update is ignored. Images and child cuisines go
                                // ahead once the Chinese add has succeeded.
                                cookStyle.Update(
                                        cookStyleID,
                                        "",
                                        cuisinesSort,
                                        cookStyleenglishname,
                                        string.Format("en/BST{0}.png", Guid2String(cookStyleID)),
                                        string.Format("en/BS{0}.png", Guid2String(cookStyleID)),
                                        menubookID,
                                       "en-us", "");

                                MoveCookStyleImage(cookStyleID, cookStylemenuimage, "BS", CookStyleUploadFilePath, "zh-cn");
                                MoveCookStyleImage(cookStyleID, cookStyletitleimage, "BST", CookStyleUploadFilePath, "zh-cn");

                                MoveCookStyleImage(cookStyleID, cookStyleenglishmenuimage, "BS", CookStyleUploadFilePath, "en-us");
                                MoveCookStyleImage(cookStyleID, cookStyleenglishtitleimage, "BST", CookStyleUploadFilePath, "en-us");

                                // Position counter for cuisines within this cook style. It
                                // restarts at 1 for each cook style and is also the sort passed to
                                // productType.Add.
                                int cuisinesProductSort = 1;
                                foreach (XmlNode cuisinesNode in cookStyleNode.ChildNodes)
                                {
                                    string cuisinesName = cuisinesNode.Attributes["name"].Value;
                                    string cuisinesImage = cuisinesNode.Attributes["image"].Value;
                                    string cuisinesselectImage = cuisinesNode.Attributes["selectimage"].Value;
                                    string cuisinesEnglishName = cuisinesNode.Attributes["englishname"].Value;
                                    string cuisinesenglishimage = cuisinesNode.Attributes["englishimage"].Value;
                                    string cuisinesenglishselectimage = cuisinesNode.Attributes["englishselectimage"].Value;

                                    // type is parsed as a byte, so it must be an integer from 0 to
                                    // 255. Anything else throws FormatException or
                                    // OverflowException and aborts the import.
                                    byte cuisinesType = byte.Parse(cuisinesNode.Attributes["type"].Value);

                                    //菜品和饮料共有 
                                    byte cuisinesShowStyle = 1;

                                    Cuisines cuisines = new Cuisines { ConnectString = SiteConfig.ConnectString };
                                    Guid cuisinesID = Guid.NewGuid();
                                    // Top-level cuisines pass a null parent and 1 in the fifth
                                    // argument; the sub-cuisines below pass cuisinesID and 2. The
                                    // images are stored as cn/SBS and cn/SBSS plus the id.
                                    if (cuisines.Add(
                                            cuisinesID,
                                            cuisinesType,
                                           cookStyleID,
                                            null,
                                            1,
                                            "",
                                            menubookID,
                                            cuisinesName,
                                            string.Format("cn/SBS{0}.png", Guid2String(cuisinesID)),
                                            string.Format("cn/SBSS{0}.png", Guid2String(cuisinesID)), "zh-cn",
                                            cuisinesProductSort,
                                            "",
                                            cuisinesShowStyle))
                                    {
                                        cuisines.Update(
                                            cuisinesID,
                                            cuisinesType,
                                             cookStyleID,
                                            null,
                                            1,
                                            "",
                                            menubookID,
                                            cuisinesEnglishName,
                                            string.Format("en/SBS{0}.png", Guid2String(cuisinesID)),
                                            string.Format("en/SBSS{0}.png", Guid2String(cuisinesID)), "en-us",
                                            cuisinesProductSort,
                                            "",
                                            cuisinesShowStyle);

                                        // Adds one product type row per cuisines, using the
                                        // enclosing menu book's name and this cuisines' position.
                                        ProductType productType = new ProductType { ConnectString = SiteConfig.ConnectString };
                                        // nullGuid starts as Guid.Empty and is passed by ref.
                                        // Whatever value productType.Add leaves in it is what
                                        // every dish and drink under this cuisines receives,
                                        // through Guid.Parse(nullGuid.ToString()).
                                        Guid? nullGuid = Guid.Empty;
                                        productType.Add(ref nullGuid, cuisinesProductSort, name, UserState.DepartmentID);

                                        //保存菜式图片
                                        MoveCookStyleImage(cuisinesID, cuisinesImage, "SBS", CuisinesUploadFilePath, "zh-cn");
                                        MoveCookStyleImage(cuisinesID, cuisinesselectImage, "SBSS", CuisinesUploadFilePath, "zh-cn");

                                        MoveCookStyleImage(cuisinesID, cuisinesenglishimage, "SBS", CuisinesUploadFilePath, "en-us");
                                        MoveCookStyleImage(cuisinesID, cuisinesenglishselectimage, "SBSS", CuisinesUploadFilePath, "en-us");


                                        // A cuisines node with no children ends here.
                                        if (cuisinesNode.ChildNodes.Count > 0)
                                        {

                                            // Only the first child's element name picks the
                                            // branch. If it is "Dish", every child is read as a
                                            // dish; otherwise every child is read as a
                                            // sub-cuisines node. All children must therefore carry
                                            // the attributes of whichever branch is taken.
                                            if (cuisinesNode.ChildNodes.Item(0).LocalName == "Dish")
                                            {
                                                //保存菜谱
                                                int dishSort = 1;
                                                foreach (XmlNode dishNode in cuisinesNode.ChildNodes)
                                                {

                                                    // decimal.Parse and byte.Parse use the thread's
                                                    // current culture. So price, calories and
                                                    // departmentprice must follow that culture's number
                                                    // format, and priceposition must be an integer from
                                                    // 0 to 255.
                                                    decimal dishPrice = decimal.Parse(dishNode.Attributes["price"].Value);
                                                    string dishName = dishNode.Attributes["name"].Value;
                                                    string dishEnglishName = dishNode.Attributes["englishname"].Value;
                                                    string dishMealUnit = dishNode.Attributes["unit"].Value;
                                                    string dishEnglishMealUnit = dishNode.Attributes["englishunit"].Value;

                                                    decimal dishCaloric = decimal.Parse(dishNode.Attributes["calories"].Value);
                                                    string dishNumber = dishNode.Attributes["id"].Value;
                                                    byte dishpricePosition = byte.Parse(dishNode.Attributes["priceposition"].Value);
                                                    string dishStringColor = dishNode.Attributes["color"].Value;
                                                    // Attributes are looked up by these exact names,
                                                    // spelling and case included. The XML must use the
                                                    // same spellings.
                                                    string dishSuggestrecommended = dishNode.Attributes["sugestedrecommond"].Value;

                                                    string dishGeneralIntroduce = dishNode.Attributes["brief"].Value;
                                                    string dishEnglishGeneralIntroduce = dishNode.Attributes["englishbrief"].Value;
                                                    string dishPracticableMaterial = dishNode.Attributes["materials"].Value;
                                                    string dishEnglishPracticableMaterial = dishNode.Attributes["englishmaterials"].Value;

                                                    string dishRecipesIntroduce = dishNode.Attributes["recipes"].Value;
                                                    string dishEnglishRecipesIntroduce = dishNode.Attributes["englishrecipes"].Value;
                                                    string dishHistoryClew = dishNode.Attributes["commend"].Value;
                                                    string dishEnglishHistoryClew = dishNode.Attributes["englishcommend"].Value;

                                                    decimal dishcostPrice = decimal.Parse(dishNode.Attributes["departmentprice"].Value);
                                                    string Salestatus = dishNode.Attributes["Salestatus"].Value;

                                                    //菜图片
                                                    string dishImage = dishNode.Attributes["dishimage"].Value;
                                                    //菜详细图片
                                                    string dishDetailImage = dishNode.Attributes["dishdetailimage"].Value;
                                                    //菜说明图片
                                                    string dishNoteImageCn = dishNode.Attributes["dishnoteimagecn"].Value;
                                                    string dishNoteImageEn = dishNode.Attributes["dishnoteimageen"].Value;

                                                    // An empty dishimage falls back to a path built from
                                                    // the dish name: name X gives "~/Dish/X.png". The
                                                    // detail image falls back the same way with a fixed
                                                    // suffix. The two note images have no fallback.
                                                    if (String.IsNullOrEmpty(dishImage))
                                                    {
                                                        dishImage = string.Format("~/Dish/{0}.png", dishName);
                                                    }
                                                    if (String.IsNullOrEmpty(dishDetailImage))
                                                    {
                                                        dishDetailImage = string.Format("~/Dish/{0}_详细页.png", dishName);
                                                    }

                                                    Dish dish = new Dish { ConnectString = SiteConfig.ConnectString };
                                                    // Two Dish instances are used. The first adds the
                                                    // Chinese row, and its ProductId is read once Add
                                                    // returns true. The second writes the English update
                                                    // for that same ProductId.
                                                    Dish dishAdd = new Dish { ConnectString = SiteConfig.ConnectString };
                                                    //保存菜详情
                                                    if (dish.Add(
                                                        dishName, "zh-cn", UserState.DepartmentID, dishGeneralIntroduce,
                                                        dishPracticableMaterial, dishRecipesIntroduce, "", dishCaloric,
                                                        dishMealUnit, dishHistoryClew, true, 1, dishPrice,
                                                        dishNumber, Guid.Parse(nullGuid.ToString()), 1,
                                                        dishcostPrice, dishSuggestrecommended == "true" ? true : false, 1, 1, dishStringColor, "", false, dishSort
                                                        ))
                                                    {
                                                        // Pictures are registered and copied only if the
                                                        // English update succeeds. A failed update still
                                                        // leaves the Chinese row and, below, its cuisines
                                                        // link.
                                                        if (dishAdd.Update(
                                                           dish.ProductId, dishEnglishName, "en-us", UserState.DepartmentID, dishEnglishGeneralIntroduce,
                                                        dishEnglishPracticableMaterial, dishEnglishRecipesIntroduce, "", dishCaloric,
                                                        dishEnglishMealUnit, dishEnglishHistoryClew, true, 1, dishPrice,
                                                        dishNumber, Guid.Parse(nullGuid.ToString()), 1,
                                                        dishcostPrice, dishSuggestrecommended == "true" ? true : false, 1, 1, dishStringColor, "", false, dishSort))
                                                        {
                                                            //保存菜图片信息

                                                            //菜图片
                                                            PictureSpecification pictureSpecification = new PictureSpecification { ConnectString = SiteConfig.ConnectString };
                                                            // Picture specification ids are looked up by the
                                                            // integer value of PicMode members, one each for the
                                                            // main, detail and note picture kinds.
                                                            Guid dishImageSpecGuid = pictureSpecification.GetSpecGuidByNo(Convert.ToInt32(PicMode.菜图片));
                                                            //菜详细图片
                                                            Guid dishDetailIamgeSpecGuid = pictureSpecification.GetSpecGuidByNo(Convert.ToInt32(PicMode.D_菜详细图片));
                                                            //菜说明图片
                                                            Guid dishNoteImageSpecGuid = pictureSpecification.GetSpecGuidByNo(Convert.ToInt32(PicMode.N_菜说明图片));

                                                            ProductPicture productPicture = new ProductPicture { ConnectString = SiteConfig.ConnectString };
                                                            Guid dishImageGuid = Guid.NewGuid();
                                                            Guid dishDetailGuid = Guid.NewGuid();
                                                            Guid dishNoteCnImageGuid = Guid.NewGuid();
                                                            Guid dishNoteEnImageGuid = Guid.NewGuid();
                                                            // Stored names are "{id}.png" for main, "D{id}.png"
                                                            // for detail, and "cn/N{id}.png" and "en/N{id}.png"
                                                            // for the notes. The seventh argument is 3 for main
                                                            // and detail, 1 for the cn note and 2 for the en
                                                            // note. The other numbers are the same in all four
                                                            // calls.
                                                            productPicture.Add(
                                                                dishImageGuid,
                                                                dishImageSpecGuid,
                                                                string.Format("{0}.png", Guid2String(dish.ProductId)),
                                                                1, 0, "", 3, dish.ProductId, UserState.DepartmentID);
                                                            productPicture.Add(
                                                                dishDetailGuid,
                                                                dishDetailIamgeSpecGuid,
                                                                string.Format("D{0}.png", Guid2String(dish.ProductId)),
                                                                1, 0, "", 3, dish.ProductId, UserState.DepartmentID);
                                                            productPicture.Add(
                                                                dishNoteCnImageGuid,
                                                                dishNoteImageSpecGuid,
                                                                string.Format("cn/N{0}.png", Guid2String(dish.ProductId)),
                                                                1, 0, "", 1, dish.ProductId, UserState.DepartmentID);
                                                            productPicture.Add(
                                                                dishNoteEnImageGuid,
                                                                dishNoteImageSpecGuid,
                                                                string.Format("en/N{0}.png", Guid2String(dish.ProductId)),
                                                                1, 0, "", 2, dish.ProductId, UserState.DepartmentID);



                                                            //移动图片内容
                                                            //菜图片
                                                            MoveDishImage(dish.ProductId, dishImage, "", DishUploadFilePath);
                                                            //菜图片详细
                                                            MoveDishImage(dish.ProductId, dishDetailImage, "D", DishUploadFilePath);

                                                            //菜谱说明
                                                            MoveDishImage(dish.ProductId, dishNoteImageCn, "N", DishNoteCnUploadFilePath);
                                                            // Each file lands at the name its ProductPicture
                                                            // record holds. For product P, main is
                                                            // DishUploadFilePath + Guid2String(P) + ".png",
                                                            // detail adds the D prefix, and the notes go under
                                                            // Dish/cn/ and Dish/en/ with the N prefix.
                                                            MoveDishImage(dish.ProductId, dishNoteImageEn, "N", DishNoteEnUploadFilePath);
                                                        }

                                                        //菜式和菜的关系
                                                        CuisinesProduct cuisinesProduct = new CuisinesProduct { ConnectString = SiteConfig.ConnectString };
                                                        // Links the dish to this cuisines whenever the
                                                        // Chinese add succeeded, independent of the English
                                                        // update.
                                                        cuisinesProduct.Add(cuisinesID, UserState.DepartmentID, dish.ProductId, 1, 1);
                                                    }

                                                    // Advanced for every dish node, added or not, so
                                                    // dishSort mirrors the node's position in the XML.
                                                    dishSort++;
                                                }
                                                //保存菜谱结束
                                            }
                                            else
                                            {
                                                //子菜式及其酒水
                                                int subCuisinesSort = 1;
                                                // Sub-cuisines carry only names and a type. They get
                                                // empty image names, and they reuse cookStyleID,
                                                // menubookID and cuisinesShowStyle from their
                                                // parent.
                                                foreach (XmlNode subCuisinesNode in cuisinesNode.ChildNodes)
                                                {
                                                    string subCuisinesName = subCuisinesNode.Attributes["name"].Value;
                                                    string subCuisinesEnglishName = subCuisinesNode.Attributes["englishname"].Value;
                                                    byte subCuisinesType = byte.Parse(subCuisinesNode.Attributes["type"].Value);

                                                    Cuisines subCuisines = new Cuisines { ConnectString = SiteConfig.ConnectString };
                                                    Guid subCuisinesID = Guid.NewGuid();
                                                    if (subCuisines.Add(subCuisinesID, subCuisinesType, cookStyleID, cuisinesID, 2, "", menubookID, subCuisinesName, "", "", "zh-cn", subCuisinesSort, "", cuisinesShowStyle))
                                                    {
                                                        // As above, the English update's result is not
                                                        // checked before the drinks are processed.
                                                        subCuisines.Update(subCuisinesID, subCuisinesType, cookStyleID, cuisinesID, 2, "", menubookID, subCuisinesEnglishName, "", "", "en-us", subCuisinesSort, "", cuisinesShowStyle);

                                                        int drinkSort = 1;
                                                        // Every child of a sub-cuisines node is read as a
                                                        // drink, with a different attribute set from dishes.
                                                        foreach (XmlNode dishNode in subCuisinesNode.ChildNodes)
                                                        {


                                                            string dishName = dishNode.Attributes["name"].Value;
                                                            string dishEnglishName = dishNode.Attributes["englishname"].Value;
                                                            string year = dishNode.Attributes["year"].Value;
                                                            string place = dishNode.Attributes["place"].Value;
                                                            string dishEnglishPlace = dishNode.Attributes["englishplace"].Value;
                                                            string dishCapacity = dishNode.Attributes["capacity"].Value;
                                                            string dishTemperature = dishNode.Attributes["temperature"].Value;
                                                            string dishPrecision = dishNode.Attributes["precision"].Value;
                                                            // Here salestatus, in lowercase, is parsed to a byte
                                                            // and passed to both Drink.Add and Drink.Update. It
                                                            // must therefore be an integer from 0 to 255.
                                                            byte Salestatus = byte.Parse(dishNode.Attributes["salestatus"].Value);
                                                            string dishNumber = dishNode.Attributes["productno"].Value;
                                                            decimal dishPrice = decimal.Parse(dishNode.Attributes["price"].Value);
                                                            decimal dishcostPrice = decimal.Parse(dishNode.Attributes["departmentprice"].Value);
                                                            // The pricepostion attribute, spelled this way, must
                                                            // be an integer from 0 to 255 and is passed on as
                                                            // dishCookType.
                                                            byte dishCookType = byte.Parse(dishNode.Attributes["pricepostion"].Value);
                                                            string dishStringColor = dishNode.Attributes["pricecolor"].Value;

                                                            //菜图片
                                                            string dishImage = dishNode.Attributes["drinkimage"].Value;
                                                            //菜详细图片
                                                            string dishDetailImage = dishNode.Attributes["drinkdetailimage"].Value;


                                                            Drink drink = new Drink { ConnectString = SiteConfig.ConnectString };
                                                            // Same two-object pattern as for dishes: drink
                                                            // supplies ProductId after the Chinese add, and
                                                            // drinkAdd writes the English version.
                                                            Drink drinkAdd = new Drink { ConnectString = SiteConfig.ConnectString };
                                                            if (drink.Add(dishName, "zh-cn", UserState.DepartmentID, year, place, dishCapacity, dishTemperature, dishPrecision, false, 4, dishPrice, dishNumber, Guid.Parse(nullGuid.ToString()), Salestatus, dishcostPrice, false, 1, dishCookType, dishStringColor, drinkSort, "", false))
                                                            {
                                                                // The English update differs from the Chinese add
                                                                // only in name and place. Year, capacity,
                                                                // temperature, precision and the prices are shared.
                                                                if (drinkAdd.Update(drink.ProductId, dishEnglishName, "en-us", UserState.DepartmentID, year, dishEnglishPlace, dishCapacity, dishTemperature, dishPrecision, false, 4, dishPrice, dishNumber, Guid.Parse(nullGuid.ToString()), Salestatus, dishcostPrice, false, 1, dishCookType, dishStringColor, drinkSort, "", false))
                                                                {
                                                                    //保存菜图片信息

                                                                    //菜图片
                                                                    PictureSpecification pictureSpecification = new PictureSpecification { ConnectString = SiteConfig.ConnectString };
                                                                    // Drinks register only a main and a detail picture,
                                                                    // using different PicMode members from dishes, and
                                                                    // no note pictures.
                                                                    Guid dishImageSpecGuid = pictureSpecification.GetSpecGuidByNo(Convert.ToInt32(PicMode.小图片));
                                                                    //菜详细图片
                                                                    Guid dishDetailIamgeSpecGuid = pictureSpecification.GetSpecGuidByNo(Convert.ToInt32(PicMode.D_酒水香烟大图片));


                                                                    ProductPicture productPicture = new ProductPicture { ConnectString = SiteConfig.ConnectString };
                                                                    Guid dishImageGuid = Guid.NewGuid();
                                                                    Guid dishDetailGuid = Guid.NewGuid();
                                                                    // Stored names match the files MoveDrinkImage
                                                                    // writes: "{id}.png" and "D{id}.png" under
                                                                    // DishUploadFilePath, the same folder the dishes
                                                                    // use.
                                                                    productPicture.Add(
                                                                        dishImageGuid,
                                                                        dishImageSpecGuid,
                                                                        string.Format("{0}.png", Guid2String(drink.ProductId)),
                                                                        1, 0, "", 3, drink.ProductId, UserState.DepartmentID);
                                                                    productPicture.Add(
                                                                        dishDetailGuid,
                                                                        dishDetailIamgeSpecGuid,
                                                                        string.Format("D{0}.png", Guid2String(drink.ProductId)),
                                                                        1, 0, "", 3, drink.ProductId, UserState.DepartmentID);

                                                                    //移动图片内容
                                                                    //菜图片
                                                                    MoveDrinkImage(drink.ProductId, dishImage, "", DishUploadFilePath);
                                                                    //菜图片详细
                                                                    MoveDrinkImage(drink.ProductId, dishDetailImage, "D", DishUploadFilePath);
                                                                }
                                                                //菜式和菜的关系
                                                                CuisinesProduct cuisinesProduct = new CuisinesProduct { ConnectString = SiteConfig.ConnectString };
                                                                // The drink is linked to the sub-cuisines, not the
                                                                // top-level cuisines. This runs whenever the Chinese
                                                                // add succeeded, even if the English update failed.
                                                                cuisinesProduct.Add(subCuisinesID, UserState.DepartmentID, drink.ProductId, 1, 1);
                                                            }

                                                            drinkSort++;
                                                        }
                                                    }

                                                    // Advanced for every sub-cuisines node, whether or
                                                    // not its add succeeded.
                                                    subCuisinesSort++;
                                                }
                                            }
                                        }
                                    }

                                    // Advanced for every cuisines node, so the next cuisines gets
                                    // the next position for both its own sort and its product type
                                    // sort.
                                    cuisinesProductSort++;
                                }
                            }

                            cuisinesSort++;
                        }
                    }
                    // Advanced after each menu book node, even when its Add returned false.
                    cookStyleSort++;
                }
            }
            catch (Exception ex)
            {

                // Any failure, from loading the XML, parsing attributes or a data call, is
                // rethrown wrapped in a new Exception with a fixed message and the original as
                // InnerException. Rows and files written before the failure stay in place, because
                // this method removes nothing.
                throw new Exception("出错了", ex);
            }
        }
    }
}
