/*
 * Plain holder of a product code and a nullable MaxDate, with no JSON key mapping.
 */
namespace Id.Cuverie.Model.WineTank
{
    using System;

    public class WineTankStageSearch
    {
        public string Product { get; set; }

        public DateTime? MaxDate { get; set; }
    }
}
