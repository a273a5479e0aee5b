/*
 * Declares the four levels a harvest duty can be attached to.
 */
namespace CalreRex.Data.Entities.Manager.Harvest.Common;

public enum DutyLevel { Family, Product, Harvester, Company }
