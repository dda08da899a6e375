// Stand-in for the host program's API (Revit, RevitAPI.dll): the failures API. A stand-in
// FailuresAccessor is made from the failure messages that a transaction would have posted.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum FailureProcessingResult { Continue = 0, ProceedWithRollBack = 1, ProceedWithCommit = 2, WaitForUserInput = 3 }

    public enum FailureResolutionType { Invalid = -1, Default = 0, DeleteElements = 1, SetValue = 2 }

    public class FailureDefinitionId : IEquatable<FailureDefinitionId>
    {
        public FailureDefinitionId(Guid guid) { Guid = guid; }
        public Guid Guid { get; }
        public bool Equals(FailureDefinitionId other) => other is not null && other.Guid == Guid;
        public override bool Equals(object obj) => Equals(obj as FailureDefinitionId);
        public override int GetHashCode() => Guid.GetHashCode();
        public static bool operator ==(FailureDefinitionId a, FailureDefinitionId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(FailureDefinitionId a, FailureDefinitionId b) => !(a == b);
    }

    public static class BuiltInFailures
    {
        public static class FamilyFailures
        {
            public static FailureDefinitionId CannotMakeTypeCB { get; } = new FailureDefinitionId(new Guid("5e4d8c3a-0c2d-4d6b-9d0f-2b6d1f1c0a01"));
        }
    }

    public class FailureMessageAccessor
    {
        private readonly FailureDefinitionId _id;
        internal readonly IList<FailureResolutionType> Attempted;

        public FailureMessageAccessor(FailureDefinitionId id, params FailureResolutionType[] attemptedResolutions)
        {
            _id = id;
            Attempted = attemptedResolutions.ToList();
        }

        public FailureDefinitionId GetFailureDefinitionId() => _id;
    }

    public class FailuresAccessor
    {
        private readonly IList<FailureMessageAccessor> _messages;

        public FailuresAccessor(IList<FailureMessageAccessor> messages) { _messages = messages; }

        public IList<FailureMessageAccessor> GetFailureMessages() => _messages;
        public IList<FailureResolutionType> GetAttemptedResolutionTypes(FailureMessageAccessor message) => message.Attempted;
    }

    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }
}
