namespace ZalmeTec.AutoSalesDashboard.Models
{
    /// <summary>
    /// A dealership on the map; Percent is its share of all revenue over twelve months.
    /// </summary>
    public class Dealer
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Region { get; set; }

        public string State { get; set; }

        public double Percent { get; set; }

        public double Longitude { get; set; }

        public double Latitude { get; set; }
    }
}
