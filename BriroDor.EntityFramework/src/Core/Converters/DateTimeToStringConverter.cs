using System;
using System.Linq.Expressions;
using Id.Common.Mapping;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace BriroDor.EntityFramework.Core.Converters;

public class DateTimeToStringConverter : ValueConverter<DateTime, string>
{
	public DateTimeToStringConverter() : this(null!)
	{
	}

	/// <summary>
	/// The column size from the hints, when there is one, cuts the written text; without it the
	/// whole text is written.
	/// </summary>
	public DateTimeToStringConverter(ConverterMappingHints mappingHints) : base(v => MappingTools.ToDateTimeString(v, (mappingHints != null ? mappingHints.Size : null) ?? MappingTools.DateTimeFormat.Length), v => MappingTools.MakeDateTime(v).Value, mappingHints)
	{
	}
}
