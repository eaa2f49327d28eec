/*
 * Declares the menu contracts sent to the tablets: menu books, cook styles, cuisines, catalogs,
 * dishes with their prices and texts, and modifier groups. Each type ending in Ex holds one name
 * or text set for one LanguageId, and its parent keeps a list of them. Constructors that take a
 * Guid store it as lower-case text, while string ids are stored unchanged. Most of these classes
 * have no parameterless constructor; DataContractSerializer does not need one, since it does not
 * run constructors when reading.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace iMenuWcfService
{
    /// <summary>
    /// Menu book sent to the tablets, with its name in every language.
    /// </summary>
    [DataContract]
    public class MenuBook
    {
        [DataMember]
        public virtual string MenuBookId { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        /// <summary>
        /// OrderNo is an int stored as passed; these types do not sort by it.
        /// </summary>
        [DataMember]
        public virtual int OrderNo { get; set; }
        [DataMember]
        public virtual List<MenuBookEx> MenuBookExs { get; set; }

        public MenuBook(Guid menuBookId, string name, int orderNo, List<MenuBookEx> menuBookExs)
        {
            // Guid.ToString() writes 32 hex digits in 8-4-4-4-12 groups; ToLower fixes the case,
            // so ids can be compared as plain strings.
            this.MenuBookId = menuBookId.ToString().ToLower();
            this.Name = name;
            this.OrderNo = orderNo;
            // The list reference is stored as passed, so later changes by the caller show here,
            // and null stays null.
            this.MenuBookExs = menuBookExs;
        }
    }

    /// <summary>
    /// A name in one language.
    /// </summary>
    [DataContract]
    public class MenuBookEx
    {
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string LanguageId { get; set; }

        public MenuBookEx(string name, string languageId)
        {
            this.Name = name;
            this.LanguageId = languageId;
        }
    }

    /// <summary>
    /// CookStyleEx and CuisinesEx repeat the shape of MenuBookEx but are separate contracts with
    /// their own names.
    /// </summary>
    [DataContract]
    public class CookStyleEx
    {
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string LanguageId { get; set; }

        public CookStyleEx(string name, string languageId)
        {
            this.Name = name;
            this.LanguageId = languageId;
        }
    }

    [DataContract]
    public class CuisinesEx
    {
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string LanguageId { get; set; }

        public CuisinesEx(string name, string languageId)
        {
            this.Name = name;
            this.LanguageId = languageId;
        }
    }

    /// <summary>
    /// Dish category (cuisines) sent to the tablets.
    /// </summary>
    [DataContract]
    public class Cuisines
    {
        [DataMember]
        public virtual string CuisinesId { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual int OrderNo { get; set; }
        /// <summary>
        /// DishNum, Type and DisplayMode are plain ints; this type does not limit their values.
        /// </summary>
        [DataMember]
        public virtual int DishNum { get; set; }
        [DataMember]
        public virtual int Type { get; set; }
        [DataMember]
        public virtual int DisplayMode { get; set; }
        [DataMember]
        public virtual List<CuisinesEx> CuisinesExs { get; set; }

        public Cuisines(Guid cuisinesId, string name, int orderNo, int dishNum, int type, int displayMode, List<CuisinesEx> cuisinesExs)
        {
            // Uses the same lower-case Guid text as MenuBook, so cuisine ids match that format.
            this.CuisinesId = cuisinesId.ToString().ToLower();
            this.Name = name;
            this.OrderNo = orderNo;
            this.DishNum = dishNum;
            this.Type = type;
            this.DisplayMode = displayMode;
            this.CuisinesExs = cuisinesExs;
        }
    }

    /// <summary>
    /// Level-3 category of a cuisine.
    /// </summary>
    [DataContract]
    public class Catalog
    {
        /// <summary>
        /// Catalog ids are taken as strings, so no case change is applied.
        /// </summary>
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string CatalogId { get; set; }
        [DataMember]
        public virtual List<CatalogEx> CatalogExs { get; set; }

        /// <summary>
        /// This overload leaves CatalogExs null; the one below also sets the names per language.
        /// </summary>
        public Catalog(string name, string catalogId)
        {
            this.Name = name;
            this.CatalogId = catalogId;
        }

        public Catalog(string name, string catalogId, List<CatalogEx> catalogExs)
        {
            this.Name = name;
            this.CatalogId = catalogId;
            this.CatalogExs = catalogExs;
        }
    }

    /// <summary>
    /// CatalogEx repeats its CatalogId, unlike MenuBookEx, which has no link back to its parent.
    /// </summary>
    [DataContract]
    public class CatalogEx
    {
        [DataMember]
        public virtual string CatalogId { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string LanguageId { get; set; }

        public CatalogEx(string catalogId, string name, string languageId)
        {
            this.CatalogId = catalogId;
            this.Name = name;
            this.LanguageId = languageId;
        }
    }

    /// <summary>
    /// Dish sent to the tablets, with its prices and its texts in every language.
    /// </summary>
    [DataContract]
    public class Dish
    {
        [DataMember]
        public virtual string DishId { get; set; }
        [DataMember]
        public virtual string DishNo { get; set; }
        /// <summary>
        /// Price is a single decimal, while Prices holds ProductPrice items whose price is text;
        /// nothing here keeps the two in step.
        /// </summary>
        [DataMember]
        public virtual decimal Price { get; set; }
        [DataMember]
        public virtual decimal Calorie { get; set; }
        [DataMember]
        public virtual string Unit { get; set; }
        /// <summary>
        /// IsRecommend is a bool here but the text "1" or "0" in AProduct.
        /// </summary>
        [DataMember]
        public virtual bool IsRecommend { get; set; }
        [DataMember]
        public virtual string Comment { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string Brief { get; set; }
        [DataMember]
        public virtual string Material { get; set; }
        [DataMember]
        public virtual string Recipes { get; set; }
        /// <summary>
        /// PriceDisplayPosition is a byte and PriceDisplayColor is free text; neither is checked
        /// here.
        /// </summary>
        [DataMember]
        public virtual byte PriceDisplayPosition { get; set; }
        [DataMember]
        public virtual string PriceDisplayColor { get; set; }
        /// <summary>
        /// 1 = sold by weight, 2 = not.
        /// </summary>
        [DataMember]
        public virtual byte IsByWeight { get; set; }
        [DataMember]
        public virtual List<DishEx> DishExs { get; set; }
        /// <summary>
        /// RecommendOrderNo is set by both constructors, even when IsRecommend is false.
        /// </summary>
        [DataMember]
        public virtual int RecommendOrderNo { get; set; }
        [DataMember]
        public virtual List<ProductPrice> Prices { get; set; }
        /// <summary>
        /// "1" for a normal dish (product type 0), else "0".
        /// </summary>
        [DataMember]
        public virtual string IsNormalDish { get; set; }

        /// <summary>
        /// This overload leaves IsByWeight at 0, which is neither 1 nor 2, and leaves DishExs and
        /// IsNormalDish null; the longer overload sets them.
        /// </summary>
        public Dish(Guid dishId, string dishNo, decimal price, decimal calorie, string unit, bool isRecommend, string comment,
            string name, string brief, string material, string recipes, byte priceDisplayPosition, string priceDisplayColor,
            int recommendOrderNo, List<ProductPrice> prices)
        {
            // Only DishId is converted; DishNo and every other string is stored as passed.
            this.DishId = dishId.ToString().ToLower();
            this.DishNo = dishNo;
            this.Price = price;
            this.Calorie = calorie;
            this.Unit = unit;
            this.IsRecommend = isRecommend;
            this.Comment = comment;
            this.Name = name;
            this.Brief = brief;
            this.Material = material;
            this.Recipes = recipes;
            this.PriceDisplayPosition = priceDisplayPosition;
            this.PriceDisplayColor = priceDisplayColor;
            this.RecommendOrderNo = recommendOrderNo;
            this.Prices = prices;
        }

        /// <summary>
        /// Runs the shorter constructor first and then sets the three members it leaves out, so the
        /// common fields are assigned in one place.
        /// </summary>
        public Dish(Guid dishId, string dishNo, decimal price, decimal calorie, string unit, bool isRecommend, string comment,
            string name, string brief, string material, string recipes, byte priceDisplayPosition, string priceDisplayColor,
            byte isByWeight, List<DishEx> dishExs, int recommendOrderNo, List<ProductPrice> prices, string isNormalDish)
            : this(dishId, dishNo, price, calorie, unit, isRecommend, comment, name, brief, material, recipes,
                   priceDisplayPosition, priceDisplayColor, recommendOrderNo, prices)
        {
            this.IsByWeight = isByWeight;
            this.DishExs = dishExs;
            this.IsNormalDish = isNormalDish;
        }
    }

    [DataContract]
    public class DishEx
    {
        /// <summary>
        /// DishId is a string here and is stored as given, so for the two to match the caller must
        /// pass the same lower-case text as Dish.DishId.
        /// </summary>
        [DataMember]
        public virtual string DishId { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string Brief { get; set; }
        [DataMember]
        public virtual string Recipes { get; set; }
        [DataMember]
        public virtual string Material { get; set; }
        [DataMember]
        public virtual string Unit { get; set; }
        [DataMember]
        public virtual string LanguageId { get; set; }

        /// <summary>
        /// Takes recipes before material, while the Dish constructors take material before recipes;
        /// both are strings, so swapped arguments still compile.
        /// </summary>
        public DishEx(string dishId, string name, string brief, string recipes, string material, string unit, string languageId)
        {
            this.DishId = dishId;
            this.Name = name;
            this.Brief = brief;
            this.Recipes = recipes;
            this.Material = material;
            this.Unit = unit;
            this.LanguageId = languageId;
        }
    }

    /// <summary>
    /// One price of a dish (a unit or portion size with its price code).
    /// </summary>
    [DataContract]
    public class ProductPrice
    {
        [DataMember]
        public virtual string ProductId { get; set; }
        [DataMember]
        public virtual string Unit { get; set; }
        /// <summary>
        /// Price is text here, not decimal, so it is passed on as the caller formatted it.
        /// </summary>
        [DataMember]
        public virtual string Price { get; set; }
        [DataMember]
        public virtual string PriceCode { get; set; }
    }

    /// <summary>
    /// A group of guest requests (tastes, ways of cooking).
    /// </summary>
    [DataContract]
    public class ModifierList
    {
        [DataMember]
        public virtual string ModifierListId { get; set; }
        /// <summary>
        /// ModifierList and Modifier have no constructors, so their members start null.
        /// </summary>
        [DataMember]
        public virtual string Name { get; set; }
    }

    /// <summary>
    /// One guest request of a group.
    /// </summary>
    [DataContract]
    public class Modifier
    {
        [DataMember]
        public virtual string ModifierId { get; set; }
        [DataMember]
        public virtual string Code { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        /// <summary>
        /// ModifierListId ties a modifier to its group by id only; nothing here checks that the
        /// group exists.
        /// </summary>
        [DataMember]
        public virtual string ModifierListId { get; set; }
    }
}
