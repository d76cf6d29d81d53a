using System.Collections.Generic;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// A dining room with its free and taken tables.
    /// </summary>
    public class Saloon
    {
        private string _name;
        private FreeTable[] _freeTables;
        private TakenTable[] _takenTables;

        public Saloon(string name, FreeTable[] freeTables, TakenTable[] takenTables)
        {
            _name = name;
            _freeTables = freeTables;
            _takenTables = takenTables;
        }

        public string Name
        {
            get { return _name; }
        }

        public FreeTable[] AllFreeTables
        {
            get { return _freeTables; }
        }

        /// <summary>
        /// The free tables followed by the taken ones.
        /// </summary>
        public ClubTable[] AllTables
        {
            get
            {
                List<ClubTable> result = new List<ClubTable>(_freeTables);
                result.AddRange(_takenTables);
                return result.ToArray();
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
