namespace Id.Cuverie.Data.Entities.Manager.Impl.Movement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Dynamic.Core;
    using System.Threading.Tasks;

    using Id.Common.Mapping;
    using Id.Common.Model;
    using Id.Common.Query;
    using Id.Cuverie.Data.Entities.Manager.Movement;
    using Id.Cuverie.Data.Entities.Model;
    using BriroDor;
    using BriroDor.EntityFramework.Base;

    using Microsoft.EntityFrameworkCore;

    using BriroDor = BriroDor.Base;

    /// <summary>
    /// Line manager.
    /// </summary>
    public class MovementLineManager : AbstractManager<mvtlig, uint>, IMovementLineManager
    {
        /// <summary>
        /// Permer de récuperer l'identifiant d'un objet.
        /// </summary>
        /// <param name="obj">Objet en question.</param>
        /// <returns>Identifiant.</returns>
        public override uint GetKey(mvtlig obj)
        {
            // A null line maps to key 0.
            return obj?.NUMENR_XX ?? 0;
        }

        /// <summary>
        /// Récupération d'une ligne par le numerp de mouvement.
        /// </summary>
        /// <param name="dal">Gestionnaire de transaction.</param>
        /// <param name="movementId">Numero de mouvement.</param>
        /// <returns>Première ligne du mouvement.</returns>
        public async Task<mvtlig> GetByMovementId(BriroDor.ILanteNiaDal dal, string movementId)
        {
            return await ((IEfDal)dal).Context.Set<mvtlig>()
                .Where(x => x.NUMMVT_MV == movementId)
                .OrderBy(x => x.NUMOPE_MO)
                .FirstOrDefaultAsync();
        }


        /// <summary>
        /// Récuperer la liste de tous les mouvements avec des options de filtre.
        /// </summary>
        /// <param name="dal">Gestionnaire de transaction.</param>
        /// <param name="options">Options de filtres.</param>
        /// <returns>Liste des mouvements.</returns>
        public async Task<IList<string>> GetAllByMovementId(BriroDor.ILanteNiaDal dal, FindOptions options)
        {
            // Distinct yields each movement number once, even when the movement has several lines.
            return await this.CreateQueryable(dal, options).Select(x => x.NUMMVT_MV).Distinct().ToListAsync();
        }

        /// <summary>
        /// Récuperer la liste les operations source sur une cuve pour le rapport d'info.
        /// </summary>
        /// <param name="dal">Gestionnaire de transaction.</param>
        /// <param name="wineTank">La cuve en question.</param>
        /// <param name="options">Options de filtres.</param>
        /// <returns>Liste des mouvements.</returns>
        public async Task<IList<OperationInformations>> GetLinesForInformations(BriroDor.ILanteNiaDal dal, string wineTank, FindOptions options)
        {
            // These are lines where the tank is the origin ("K" on the origin side). Each becomes
            // an "O" entry with the volume negated, because wine leaves the tank.
            var currentQuery = this.CreateQueryable(dal, options).Where(line => line.TYPORI_ML.Equals("K") && line.CODORI_ML.Equals(wineTank)).Select(line => new OperationInformations
            {
                Key = new OperationIdentifier(
                    MappingTools.MakeDateTime(line.DATOPE_MO,
                        string.IsNullOrEmpty(line.HEUOPE_MO) ? "2359" : line.HEUOPE_MO).Value,
                    line.NUMMVT_MV,
                    line.NUMOPE_MO,
                    line.TYPLIG_ML,
                    line.NUMLIG_ML),
                OriginDestination = "O",
                MovementNumber = line.NUMMVT_MV,
                OperationDate = MappingTools.MakeDateTime(line.DATOPE_MO + line.HEUOPE_MO).Value,
                Valid = MappingTools.StringToBool(line.VALIDE_ML),
                OpenCloseState = line.FERMOU_CU,
                OperationCode = line.CODOPE_OP,
                OperationNumber = line.NUMOPE_MO,
                LineNumber = line.NUMLIG_ML,
                IsArchive = false,
                RawVolume = (decimal)line.VOLUME_ML,
                Volume = (decimal)(line.VOLUME_ML * -1),
                Product = line.PROORI_ML,
                FinalVolume = (decimal)line.VOFORI_ML,
                OtherEndWineTank = line.TYPDES_ML.Equals("K") ? line.CODDES_ML : null
            });
            // These are lines where the tank is the destination. They become "D" entries with the
            // volume as stored. A line moving wine from the tank into itself matches both queries
            // and yields one entry per side.
            var targetQuery = this.CreateQueryable(dal, options).Where(line => line.TYPDES_ML.Equals("K") && line.CODDES_ML.Equals(wineTank)).Select(line => new OperationInformations
            {
                Key = new OperationIdentifier(
                    MappingTools.MakeDateTime(line.DATOPE_MO,
                        string.IsNullOrEmpty(line.HEUOPE_MO) ? "2359" : line.HEUOPE_MO).Value,
                    line.NUMMVT_MV,
                    line.NUMOPE_MO,
                    line.TYPLIG_ML,
                    line.NUMLIG_ML),
                OriginDestination = "D",
                MovementNumber = line.NUMMVT_MV,
                OperationDate = MappingTools.MakeDateTime(line.DATOPE_MO + line.HEUOPE_MO).Value,
                Valid = MappingTools.StringToBool(line.VALIDE_ML),
                OpenCloseState = line.FERMOU_CU,
                OperationCode = line.CODOPE_OP,
                OperationNumber = line.NUMOPE_MO,
                LineNumber = line.NUMLIG_ML,
                IsArchive = false,
                RawVolume = (decimal)line.VOLUME_ML,
                Volume = (decimal)line.VOLUME_ML,
                Product = line.PRODES_ML,
                FinalVolume = (decimal)line.VOFDES_ML,
                OtherEndWineTank = line.TYPORI_ML.Equals("K") ? line.CODORI_ML : null
            });
            // The two queries are awaited one after the other, because a single EF Core context
            // does not run operations concurrently.
            var listSource = await currentQuery.ToListAsync();
            var listTarget = await targetQuery.ToListAsync();
            // Union removes duplicates according to the equality of OperationInformations. The
            // result is sorted newest first, then by descending movement, operation and line
            // number.
            return listSource.Union(listTarget).OrderByDescending(l => l.OperationDate).ThenByDescending(l => l.MovementNumber).ThenByDescending(l => l.OperationNumber).ThenByDescending(l => l.LineNumber).ToList();
        }

        /// <summary>
        /// Aggregaton.
        /// </summary>
        /// <param name="dal">DAL.</param>
        /// <param name="options">Options de filtres.</param>
        /// <param name="breaks">Critères de rupture.</param>
        /// <returns>Liste des mouvements ligne.</returns>
        public async Task<IList<mvtlig>> Aggregate(
            BriroDor.ILanteNiaDal dal,
            FindOptions options,
            IList<MovementLineBreakCriteria> breaks)
        {
            // Each dynamic group becomes one mvtlig. Only the columns of the requested breaks are
            // filled; the rest keep their defaults.
            IList<mvtlig> movementLines = new List<mvtlig>();
            var queryable = this.CreateQueryable(dal, options);
            // The group key lists the bare column names, for example "CODDES_ML, PRODES_ML,
            // VOLDES_ML" for the WineTank break.
            var getKeysGroupByClause = $"new({this.GetColumns(breaks, false)})";
            // The projection reads the same columns back from it.Key and aliases them, for example
            // "it.Key.CODDES_ML as DestinationCode". The loop below reads these aliases by name,
            // so they must match.
            var movementLinesSelectClause = $"new({this.GetColumns(breaks)})";

            // Grouping and projection are parsed by System.Linq.Dynamic.Core from the strings
            // built above. A column name that does not exist fails at runtime, not at compile
            // time.
            var dynamicResults = await queryable.GroupBy(getKeysGroupByClause, "it").Select(movementLinesSelectClause).ToDynamicListAsync();
            foreach (var result in dynamicResults)
            {
                var movementLine = new mvtlig();
                // The Origin break (tab "Vin") fills the origin side, and Destination (tab "Cuve") the destination side.
                // If both are requested, one entry is produced per distinct combination of both.
                if (breaks.Contains(MovementLineBreakCriteria.Origin))
                {
                    movementLine.CODORI_ML = result.OriginCode;
                    movementLine.PROORI_ML = result.OriginProduct;
                    movementLine.VOLORI_ML = result.OriginVolume;
                }

                if (breaks.Contains(MovementLineBreakCriteria.Destination))
                {
                    movementLine.CODDES_ML = result.DestinationCode;
                    movementLine.PRODES_ML = result.DestinationProduct;
                    movementLine.VOLDES_ML = result.DestinationVolume;
                }

                movementLines.Add(movementLine);
            }

            return movementLines;
        }

        /// <summary>
        /// Récupère les noms des colonnes à sélectionner en fonction des critères.
        /// </summary>
        /// <param name="breakCriteria">Critère de rupture (Origine = onglet "Vin", destination = onglet "Cuve").</param>
        /// <param name="prefix">Préfixe des colonnes.</param>
        /// <param name="suffix">Suffixe des colonnes.</param>
        /// <returns>Les noms des colonnes à sélectionner en fonction des critères.</returns>
        private IList<string> GetFieldName(MovementLineBreakCriteria breakCriteria, string prefix = "", bool suffix = false)
        {
            IList<string> result = new List<string>();
            var field = string.Empty;

            // Any criterion other than Destination or Origin adds no column.
            switch (breakCriteria)
            {
                case MovementLineBreakCriteria.Destination: // Onglet "Cuve"
                    {
                        field = $"{prefix}{MvtligFields.CODDES_ML}";
                        // The alias is added only in select mode. The group key must stay
                        // unaliased so that it.Key exposes the original column names.
                        field += suffix ? " as DestinationCode" : string.Empty;
                        result.Add(field);

                        field = $"{prefix}{MvtligFields.PRODES_ML}";
                        field += suffix ? " as DestinationProduct" : string.Empty;
                        result.Add(field);
                        field = $"{prefix}{MvtligFields.VOLDES_ML}";
                        field += suffix ? " as DestinationVolume" : string.Empty;
                        result.Add(field);
                        break;
                    }

                case MovementLineBreakCriteria.Origin: // Onglet "Vin"
                    {
                        field = $"{prefix}{MvtligFields.CODORI_ML}";
                        field += suffix ? " as OriginCode" : string.Empty;
                        result.Add(field);
                        field = $"{prefix}{MvtligFields.PROORI_ML}";
                        field += suffix ? " as OriginProduct" : string.Empty;
                        result.Add(field);
                        field = $"{prefix}{MvtligFields.VOLORI_ML}";
                        field += suffix ? " as OriginVolume" : string.Empty;
                        result.Add(field);
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Génére la liste des colonnes à sélectionner en fonction des ruptures inhérentes aux critères de sélection.
        /// </summary>
        /// <param name="breaks">Critères de rupture.</param>
        /// <param name="selectMode">Détermine si l'aggrégation se limite à la sélection pure des colonnes ou s'il faut renommer celles-ci.</param>
        /// <returns>Liste des colonnes à sélectionner.</returns>
        private object GetColumns(IList<MovementLineBreakCriteria> breaks, bool selectMode = true)
        {
            var resultColumns = new List<string>();
            // Null breaks produce an empty column list, giving "new()" as the clause.
            if (breaks != null)
            {
                foreach (var breakLine in breaks)
                {
                    if (selectMode)
                    {
                        // The "it.Key." prefix refers to the key of each group produced by the
                        // dynamic GroupBy.
                        resultColumns.AddRange(this.GetFieldName(breakLine, "it.Key.", true));
                    }
                    else
                    {
                        resultColumns.AddRange(this.GetFieldName(breakLine));
                    }
                }
            }

            return string.Join(", ", resultColumns);
        }

        /// <summary>
        /// Permet de récupérer la date et l'heure la plus ancienne de la liste des mouvements selon les critères sélectionnés.
        /// </summary>
        /// <param name="dal">Gestionnaire de données.</param>
        /// <param name="options">Options de filtres.</param>
        /// <returns>DateTime.</returns>
        public async Task<DateTime?> GetMinOperationDateTime(BriroDor.ILanteNiaDal dal, FindOptions options)
        {
            // Grouping on a constant gives a single group, so Min runs as one aggregate over every
            // filtered line. With no lines there is no group, and the result is null. The minimum
            // is taken on the concatenated date and time strings. This is chronological only while
            // both have fixed width, for example "20240131" + "0830" giving "202401310830".
            var minDateAndTime = await this.CreateQueryable(dal, options, true).GroupBy(line => true).Select(lineGroup => lineGroup.Min(x => x.DATOPE_MO + x.HEUOPE_MO)).FirstOrDefaultAsync();
            // Null or empty means there are no lines, or the minimum value is empty.
            if (string.IsNullOrEmpty(minDateAndTime))
            {
                return null;
            }

            // The first 8 characters are the date and the next 4 the time. A value shorter than 12
            // characters makes Substring throw.
            return MappingTools.MakeDateTime(minDateAndTime.Substring(0, 8), minDateAndTime.Substring(8, 4));
        }

        /// <summary>
        /// Permet de récupérer la liste des lignes des opérations associés à tous les mouvements sélecionnés.
        /// </summary>
        /// <param name="dal">Gestionnaire de données.</param>
        /// <param name="options">Options de filtres.</param>
        /// <returns>Liste des Line.</returns>
        public async Task<IList<MovementLineAndOperationData>> GetAllWithOperations(BriroDor.ILanteNiaDal dal, FindOptions options)
        {
            var query = this.CreateQueryable(dal, options, true);

            // The inner join matches on movement and operation number. Lines without an operation
            // are dropped, and a line matching several operations appears once per operation.
            return await query.Join(((IEfDal)dal).Context.Set<mvtope>(),
                line => new { line.NUMMVT_MV, line.NUMOPE_MO },
                operation => new { operation.NUMMVT_MV, operation.NUMOPE_MO },
                (line, operation) => new MovementLineAndOperationData { Line = line, Operation = operation }).ToListAsync();
        }
    }
}
