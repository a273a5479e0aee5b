/*
 * Stores DateOnly values as text through MappingTools and parses them back into a non-nullable
 * DateOnly.
 */
using System;
using System.Linq.Expressions;
using Id.Common.Mapping;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace BriroDor.EntityFramework.Core.Converters;

public class DateOnlyToStringConverter : ValueConverter<DateOnly, string>
{
	public DateOnlyToStringConverter() : this(null)
	{
	}

	/// <summary>
	/// If StringToDateOnly yields null on read, .Value throws InvalidOperationException.
	/// </summary>
	public DateOnlyToStringConverter(ConverterMappingHints mappingHints) : base(v => MappingTools.ToDateString(v), v => MappingTools.StringToDateOnly(v).Value, mappingHints)
	{
	}
}
