/*
 * Finds which of the given tanks appear in a valid movement line dated strictly after a given
 * instant. It runs one existence query per tank through the movement-line manager and the injected
 * data access, and collects matching tanks in input order.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities.Manager;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Mapping;
using BriroDor.Base;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities.Manager.Movement;

namespace Id.Cuverie.Info.Business.Movement.Common;

public class MovementValidationHelper {
    private readonly IDalCuverie dal;
    public MovementValidationHelper(IDalCuverie dal) {
        this.dal = dal;
    }
    /// <summary>
    /// An empty input gives an empty list, and a tank listed twice is queried twice and can appear
    /// twice.
    /// </summary>
    public async Task<IList<string>> GetTanksInPreviousMovements(IList<string> tanks, DateTime? instant) {
        IList<string> tanksInPreviousMovements = new List<string>();
        var date = instant.ToDateString();
        var time = instant.ToTimeString();
        IMovementLineManager lineManager = ManagerFactory.GetManager<IMovementLineManager>();

        foreach (var tank in tanks) {
            FindOptions findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals(MvtligFields.VALIDE_ML, true.BoolToString()));
            // A tank matches as either origin or destination, but only where that side's type is
            // "K".
            findOptions.AddCriterion(Criteria.Or(Criteria.And(Criteria.Equals(MvtligFields.TYPORI_ML, "K"), Criteria.Equals(MvtligFields.CODORI_ML, tank)),
                                                 Criteria.And(Criteria.Equals(MvtligFields.TYPDES_ML, "K"), Criteria.Equals(MvtligFields.CODDES_ML, tank))));
            // A line on the same date counts only if its time is later, so a line at exactly the
            // instant is excluded.
            findOptions.AddCriterion(Criteria.Or(Criteria.Greater(MvtligFields.DATOPE_MO, date),
                                                 Criteria.And(Criteria.Equals(MvtligFields.DATOPE_MO, date),
                                                              Criteria.Greater(MvtligFields.HEUOPE_MO, time))));
            // Only existence is checked, so no rows are loaded.
            var result = await lineManager.CheckIfExistsAsync(dal.Dal, findOptions);
            if (result) {
                tanksInPreviousMovements.Add(tank);
            }
        }

        return tanksInPreviousMovements;
    }
}
