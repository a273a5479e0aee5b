using System;
using System.Linq.Expressions;
using Id.Common.Mapping;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace BriroDor.EntityFramework.Core.Converters;

public class NullableDateTimeToStringConverter : ValueConverter<DateTime?, string>
{
	public override bool ConvertsNulls => true;

	public NullableDateTimeToStringConverter() : this(null!)
	{
	}

	/// <summary>
	/// Uses the hints' Size like the non-nullable converter; text that does not parse reads back
	/// as null.
	/// </summary>
	public NullableDateTimeToStringConverter(ConverterMappingHints mappingHints) : base(v => MappingTools.ToDateTimeString(v, (mappingHints != null ? mappingHints.Size : null) ?? MappingTools.DateTimeFormat.Length), v => MappingTools.MakeDateTime(v), mappingHints)
	{
	}
}
