/*
 * Wraps one Migration as a row of the migration objects grid, reading every displayed value from
 * that migration. Only IsSelected is writable, and it forwards to the migration. All rows share
 * one static validator with a single error rule on SourceText. That rule runs the migration's own
 * validator and turns its error messages into the row's error text.
 */
using System;
using System.Linq;
using Garvanex.Infrastructure.Validation.Generic;
using Garvanex.Migration.Migrations;
using Garvanex.Views.Grids;

namespace Garvanex.Migration.Views
{
    public class MigrationObjectGridItem : ValidatableGridItem
    {
        #region constructor

        /// <summary>
        /// Built once in the static constructor and passed to the base class by every instance.
        /// </summary>
        private static readonly Validator<MigrationObjectGridItem> MigrationObjectGridItemValidator;

        static MigrationObjectGridItem()
        {
            MigrationObjectGridItemValidator = new Validator<MigrationObjectGridItem>();

            // Both the rule lambda and the message lambda capture this one variable. The message
            // therefore shows whatever the most recent rule evaluation stored, for any row. The
            // rule has to run before its message is read.
            string message = null;
            MigrationObjectGridItemValidator.AddRule(x => x.SourceText,
                x =>
                {
                    // When the migration supplies no validator, the row passes and the message is
                    // cleared.
                    var validator = x.Migration.GetValidator();
                    if (validator == null)
                    {
                        message = null;
                        return true;
                    }

                    Garvanex.Infrastructure.Validation.ValidationResult validationResult = validator.Validate(x.Migration);
                    // The messages are joined one per line, so errors "A" and "B" give "A", a
                    // newline, then "B". A valid result leaves the message null.
                    message = validationResult.IsValid ? null : String.Join(Environment.NewLine, validationResult.ValidationErrors.Select(e => e.Message));
                    return validationResult.IsValid;
                },
                x => message,
                Garvanex.Infrastructure.Validation.ValidationSeverity.Error);

        }

        /// <summary>
        /// The migration must not be null, because every property dereferences it.
        /// </summary>
        public MigrationObjectGridItem(Garvanex.Migration.Migrations.Migration migration)
            : base(MigrationObjectGridItemValidator)
        {
            Migration = migration;
        }

        #endregion

        #region user interface properties

        public ImageType ImageType
        {
            get { return Migration.ImageType; }
        }

        public string ObjectTypeName
        {
            get { return Migration.ObjectType; }
        }

        public string SourceText
        {
            get { return Migration.GetSourceText(); }
        }

        public string TargetText
        {
            get { return Migration.GetTargetText(); }
        }
        public string SourceReferencesText
        {
            get { return Migration.GetSourceReferencesText(); }

        }
        public string TargetReferencesText
        {
            get { return Migration.GetTargetReferencesText(); }
        }

        public int SourceId
        {
            get { return Migration.Source.Id; }
        }

        public int TargetId
        {
            get { return Migration.Target.Id; }
        }

        public bool IsValid
        {
            get { return Migration.IsValid; }
        }

        public bool IsSelected
        {
            get { return Migration.IsSelected; }
            // The setter calls Migration.Select with value in both of its first two arguments and
            // true in the third. Reading the property back gives Migration.IsSelected.
            set { Migration.Select(value, value, true); }
        }

        public MigrationAction? MigrationAction
        {
            get { return Migration.MigrationAction; }
        }
        #endregion

        #region tree structure properties

        /// <summary>
        /// Id is the migration object itself and ParentId is its parent migration, so tree rows are
        /// linked by object reference.
        /// </summary>
        public Object Id
        {
            get { return Migration; }
        }

        public Object ParentId
        {
            get { return Migration.ParentMigration; }
        }

        #endregion

        #region business logic

        public readonly Garvanex.Migration.Migrations.Migration Migration;

        public int RefreshCount
        {
            get { return Migration.RefreshCount; }
        }

        public bool IsSelectable
        {
            get { return Migration.IsSelectable; }
        }

        public bool IsUserSelected
        {
            get { return Migration.IsUserSelected; }
        }

        public bool IsParentsOK
        {
            get { return Migration.IsValid; }
        }

        /// <summary>
        /// Although the type is nullable, this only ever returns true or false: true exactly when
        /// the row is selected and its migration is valid.
        /// </summary>
        public bool? IsImport
        {
            get
            {
                return IsSelected && IsValid;
            }
        }
        #endregion
    }
}
