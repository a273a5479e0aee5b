/*
 * Register interface kinds numbered from 1, so the default 0 matches none.
 */
namespace Id.Cuverie.Model.Movement;

public enum TypeInterfaceRegistre
{
    Aucune = 1,
    Tirage = 2,
    Dégorgement = 3,
}
