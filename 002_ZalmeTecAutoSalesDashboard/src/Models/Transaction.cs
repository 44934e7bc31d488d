using System;

namespace ZalmeTec.AutoSalesDashboard.Models
{
    /// <summary>
    /// One sale: a car model sold by a sales person of a dealer.
    /// </summary>
    public class Transaction
    {
        public DateTime Date { get; set; }

        public string DealerId { get; set; }

        public string SalesPerson { get; set; }

        public string CarModel { get; set; }

        public double Price { get; set; }
    }
}
