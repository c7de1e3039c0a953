namespace Correios.Net
{
    /// <summary>
    /// Address found for a postal code.
    /// </summary>
    public class Address
    {
        /// <summary>
        /// Cep
        /// </summary>
        public string Cep { get; set; }

        /// <summary>
        /// Street
        /// </summary>
        public string Street { get; set; }

        /// <summary>
        /// District
        /// </summary>
        public string District { get; set; }

        /// <summary>
        /// City
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// State
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// CepUnico: the code covers a whole city
        /// </summary>
        public bool CepUnico { get; set; }
    }
}
