namespace Id.Common.Meta
{
    /// <summary>
    /// Describes one field of a data class: its name and, for an association, its kind. A struct,
    /// so that a null argument still picks the string overloads taking a field name.
    /// </summary>
    public readonly struct Field
    {
        public string Name { get; }

        public AssociationKind Association { get; }

        public Field(string name) : this(name, AssociationKind.None)
        {
        }

        public Field(string name, AssociationKind association)
        {
            Name = name;
            Association = association;
        }

        public override string ToString() => Name;
    }
}
