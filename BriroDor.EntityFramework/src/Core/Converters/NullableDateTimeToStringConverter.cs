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
	/// Needs hints with a Size like the non-nullable converter; text that does not parse reads back
	/// as null.
	/// </summary>
	public NullableDateTimeToStringConverter(ConverterMappingHints mappingHints) : base(v => MappingTools.ToDateTimeString(v, mappingHints.Size.Value), v => MappingTools.MakeDateTime(v), mappingHints)
	{
	}
}
