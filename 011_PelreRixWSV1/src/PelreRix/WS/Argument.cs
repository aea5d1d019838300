namespace PelreRix.WS
{
    /// <summary>
    /// Argument name and value pair
    /// </summary>
    public class Argument
    {
        /// <summary>
        /// Gets or sets the argument name.
        /// </summary>
        public string Arg { get; set; }

        /// <summary>
        /// Gets or sets the argument value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Debug friendly printing
        /// </summary>
        /// <returns>Argument representation</returns>
        public override string ToString()
        {
            // A null Arg or Value concatenates as empty text, so this never throws. For example,
            // Arg "size" with a null Value gives "Arg: size, Value: ".
            return "Arg: " + this.Arg + ", Value: " + this.Value;
        }
    }
}
