namespace telveDor
{
    /// <summary>
    /// Relationship-type filter of MenuBook.Query: ALL (99) takes every menu book of the
    /// department, whatever its relationship.
    /// </summary>
    public static class MenuBookStatus
    {
        public const byte ALL = 99;
    }

    /// <summary>
    /// Sale status of a department's product (DepartmentProduct.SaleStatus): RELEASE (1) is on
    /// sale.
    /// </summary>
    public static class DishStatus
    {
        public const byte RELEASE = 1;
    }
}
