using System;
using DomainObjects;
using DomainObjects.Helpers;
using DomainObjects.Validators;
using Xunit;

namespace DomainObjects.Tests
{
    public class ValidatorTests
    {
        [Fact]
        public void ConfiguredRoomValidatorRefusesEmptyName()
        {
            var validator = ValidatorHelper.GetValidator(typeof(tblRoom));
            Assert.IsType<RoomValidator>(validator);
            Assert.Throws<ArgumentNullException>(() => validator.Validate(new tblRoom { Name = "" }));
        }
    }
}
