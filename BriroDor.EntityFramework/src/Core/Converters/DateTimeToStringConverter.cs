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
	/// The column size from the hints sets the length of the written text, so hints with a Size
	/// must be supplied; the parameterless constructor leaves them null.
	/// </summary>
	public DateTimeToStringConverter(ConverterMappingHints mappingHints) : base(v => MappingTools.ToDateTimeString(v, mappingHints.Size.Value), v => MappingTools.MakeDateTime(v).Value, mappingHints)
	{
	}
}
