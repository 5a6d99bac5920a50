/*
 * Builds naval and air base lists from Campaign_LND.mis. The file is loaded as an array of lines
 * and scanned for "[Unit N]" headers, with N counted up from 1. Within a section, known keys are
 * looked for at fixed line offsets, each measured from the last line that matched. A base is kept
 * only when all eight keys were found, its entry and exit dates pass CPatrol.InsidePeriod, and its
 * type is NavalBase or Airbase. Parse catches anything that escapes and logs it.
 */
using System;
using System.IO;
using Sh3Gen2.Foundation.Files;
using Sh3Gen2.Foundation.Geometry;
using Sh3Gen2.Foundation.Containers;
using Sh3Gen2.Foundation.Types;
using Sh3Gen2.Services;
using Sh3Gen2.Database.Units;
using Sh3Gen2.Database.Patrol;

namespace Sh3Gen2.Database.Campaign.Reader
{
    /// <summary>
    /// Parses Bases from Campaign_LND.mis
    /// </summary>
    public class CLndReader : CParser
    {
        #region constructor

        /// <summary>
        /// The path goes to CParser, which creates the buffer file read in parseBases.
        /// </summary>
        public CLndReader(string Path) : base(Path){}

        #endregion
        #region public methods

        public void Parse()
        {
            try
            {
                // If this throws, the bases collected up to that point stay in NavalBases and
                // AirBases.
                parseBases();
            }
            catch
            {
                CDebug.Print("Campaign_LND:Abnormal termination.");
            }
        }

        #endregion
        #region protected methods

        protected void parseBases()
        {
            // Loads the file into m_BufferFile.Buffer as an array of lines, which is scanned
            // below.
            m_BufferFile.Read(1000000);
            string[] b = m_BufferFile.Buffer;

            // The next header looked for is always "[Unit b_index]", and b_index only advances
            // after a match. A gap in the numbering, such as [Unit 3] followed by [Unit 5], means
            // no later unit is found.
            int b_index = 1;
            for (int l = 0; l < b.GetLength(0); l++)
            {
                if (b[l] == "[Unit " + b_index.ToString() + "]")
                {
                    // Repeats until the next line is the following unit header or fewer than three
                    // lines remain. Each pass starts from fresh values, so it adds a base only if
                    // it finds all eight keys on its own.
                    while (l + 2 < b.GetLength(0) && b[l + 1] != "[Unit " + (b_index + 1).ToString() + "]")
                    {
                        string name;
                        string obj_class;
                        CSh3Types.BaseType obj_type;
                        CFaction obj_faction;

                        int obj_entry;
                        int obj_exit;
                        double obj_long;
                        double obj_lat;
                        
                        int fill;
                        
                        name = ""; obj_class = "";
                        obj_type = 0; obj_faction = null;
                        obj_entry = 0; obj_exit = 0;
                        obj_long = 0; obj_lat = 0;

                        fill = 0;

                        try
                        {
                            #region simbols
                            //
                            // simbols
                            //
                            if (find(b, l + 1, "Name"))
                            {
                                name = parseString(b[l + 1]);
                                fill++;
                                l++;
                            }
                            if (find(b, l + 1, "Class"))
                            {
                                obj_class = parseString(b[l + 1]);
                                fill++;
                                l++;
                            }
                            #endregion
                            #region type/faction
                            //
                            // type
                            //
                            if (find(b, l + 1, "Type"))
                            {
                                obj_type = (CSh3Types.BaseType)parseInteger(b[l + 1]);
                                fill++;
                                l++;
                            }
                            if (find(b, l + 1, "Origin"))
                            {
                                // The Origin text is looked up among the current period's factions
                                // by key.
                                obj_faction = CCampaign.Period.Factions.Item(parseString(b[l + 1]));
                                fill++;
                                l++;
                            }
                            #endregion
                            #region context
                            //
                            // context
                            //
                            if (find(b, l + 8, "GameEntryDate"))
                            {
                                obj_entry = parseInteger(b[l + 8]);
                                fill++;
                                l += 8;
                            }
                            if (find(b, l + 2, "GameExitDate"))
                            {
                                obj_exit = parseInteger(b[l + 2]);
                                fill++;
                                l += 2;
                            }
                            #endregion
                            #region position
                            //
                            // position
                            //
                            if (find(b, l + 3, "Long"))
                            {
                                obj_long = parseDouble(b[l + 3]);
                                fill++;
                                l += 3;
                            }
                            if (find(b, l + 1, "Lat"))
                            {
                                obj_lat = parseDouble(b[l + 1]);
                                fill++;
                                l++;
                            }
                            #endregion

                            // fill counts matched keys, so eight means every key from Name to Lat
                            // was found.
                            if (fill == 8 && CPatrol.InsidePeriod(obj_entry, obj_exit))
                            {
                                if (obj_type == CSh3Types.BaseType.NavalBase)
                                {
                                    // The range comes from the current period's naval base range,
                                    // and the position is longitude as x and latitude as y.
                                    CBase nb = new CBase(
                                      "[NavalBase " + b_index.ToString(),
                                      name,
                                      obj_class,
                                      obj_type,
                                      CCampaign.Period.NavalbaseRange,
                                      obj_faction,
                                      new C2dPoint(obj_long, obj_lat),
                                      CSh3Types.Source.Lnd_Layer);
                                    NavalBases.Add(nb);
                                }
                                // Bases of any other type are read but not kept.
                                if (obj_type == CSh3Types.BaseType.Airbase)
                                {
                                    CBase ab = new CBase(
                                      "[AirBase " + b_index.ToString(),
                                      name,
                                      obj_class,
                                      obj_type,
                                      CCampaign.Period.AirbaseRange,
                                      obj_faction,
                                      new C2dPoint(obj_long, obj_lat),
                                      CSh3Types.Source.Lnd_Layer);
                                    AirBases.Add(ab);
                                }
                            }
                        }
                        catch
                        {
                            // This covers any parse error and an index beyond the buffer raised by
                            // find. The loop then moves on instead of stopping.
                            CDebug.Print("Campaign_LND: [Unit " + b_index.ToString() + "] could not be read (" + name + ")");
                        }

                        l++;
                    }

                    // Only after a section is finished is the next consecutive header looked for.
                    b_index++;
                }
            }
        }

        #endregion
        #region public properties

        /// <summary>
        /// Initialized here, so both lists are empty rather than null even when parsing fails.
        /// </summary>
        public CBases NavalBases = new CBases();
        public CBases AirBases = new CBases();

        #endregion
    }
}
