#!/bin/bash
# Local OpenLDAP (Debian slapd) for the Ldap sign-in: suffix dc=cuverie,dc=test, admin
# cn=admin,dc=cuverie,dc=test / admin, on ldap://127.0.0.1:389, with user cn=ldapuser / ldappass.
set -e
SUFFIX=dc=cuverie,dc=test
if ! command -v slapd >/dev/null || ! slapcat -b "$SUFFIX" >/dev/null 2>&1; then
  SELECTIONS="slapd slapd/no_configuration boolean false
slapd slapd/domain string cuverie.test
slapd shared/organization string Cuverie
slapd slapd/password1 password admin
slapd slapd/password2 password admin
slapd slapd/purge_database boolean true
slapd slapd/move_old_database boolean true"
  echo "$SELECTIONS" | debconf-set-selections
  DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends slapd ldap-utils
  # slapd's install uses and clears the password answers: give them again for the reconfigure.
  echo "$SELECTIONS" | debconf-set-selections
  DEBIAN_FRONTEND=noninteractive dpkg-reconfigure -f noninteractive slapd
fi
if ! ldapsearch -x -H ldap://127.0.0.1:389 -b "$SUFFIX" -s base >/dev/null 2>&1; then
  slapd -h "ldap://127.0.0.1:389/ ldapi:///" -u openldap -g openldap
  for i in $(seq 20); do ldapsearch -x -H ldap://127.0.0.1:389 -b "$SUFFIX" -s base >/dev/null 2>&1 && break; sleep 0.5; done
fi
# LdapConnection binds with protocol version 2 unless told otherwise; slapd refuses it by default.
ldapmodify -Y EXTERNAL -H ldapi:/// -Q <<LDIF
dn: cn=config
changetype: modify
replace: olcAllows
olcAllows: bind_v2
LDIF
ldapadd -x -c -H ldap://127.0.0.1:389 -D "cn=admin,$SUFFIX" -w admin <<LDIF || true
dn: cn=ldapuser,$SUFFIX
objectClass: person
cn: ldapuser
sn: User
userPassword: ldappass
LDIF
